/*
 * Shows a unit's attack range ring and pushes each property value onto the scene objects as soon
 * as it is set.
 */
namespace ValdaRix.Battle
{
    public class BattleUnitAtkRangeManager : UnityEngine.MonoBehaviour
    {
        [UnityEngine.Header("Atk Range FX")]
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject _atkRangeFxAnchor;
        [UnityEngine.SerializeField]
        private UnityEngine.MeshRenderer _atkRangeFx;
        [UnityEngine.Header("Target")]
        [UnityEngine.SerializeField]
        private ValdaRix.Battle.Unit _hostUnit;
        [UnityEngine.SerializeField]
        private bool _visible_FX;
        [UnityEngine.SerializeField]
        private float _alpha_FX;
        [UnityEngine.SerializeField]
        private float _size_FX;
        /// <summary>
        /// Editing the serialized field alone changes nothing on screen until this setter runs.
        /// </summary>
        public bool Visible_FX
        {
            get { return this._visible_FX; }
            set { this._visible_FX = value; this._atkRangeFxAnchor.SetActive(value); }
        }
        /// <summary>
        /// Reading .material gives this renderer its own material instance, so only this ring's
        /// alpha changes; 0.5 makes it half transparent.
        /// </summary>
        public float Alpha_FX
        {
            get { return this._alpha_FX; }
            set { this._alpha_FX = value; var c = this._atkRangeFx.material.color; c.a = value; this._atkRangeFx.material.color = c; }
        }
        /// <summary>
        /// Scales the anchor uniformly, so 2 gives a scale of (2, 2, 2).
        /// </summary>
        public float Size_FX
        {
            get { return this._size_FX; }
            set { this._size_FX = value; this._atkRangeFxAnchor.transform.localScale = UnityEngine.Vector3.one * value; }
        }
    }
}

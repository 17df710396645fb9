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
        public bool Visible_FX
        {
            get;
            set;
        }
        public float Alpha_FX
        {
            get;
            set;
        }
        public float Size_FX
        {
            get;
            set;
        }
    }
}

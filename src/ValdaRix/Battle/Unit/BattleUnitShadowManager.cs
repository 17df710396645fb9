/*
 * Keeps a unit's shadow on the ground by snapping its height to the map surface, and shows or
 * hides the shadow child.
 */
namespace ValdaRix.Battle
{
    public class BattleUnitShadowManager : UnityEngine.MonoBehaviour
    {
        [UnityEngine.Header("For shadow")]
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject _shadow;
        public float ShadowSize
        {
            get;
            set;
        }
        /// <summary>
        /// Sets x to -1 whatever it was before, which mirrors the object; y and z are kept.
        /// </summary>
        private void Start()
        {
            this.transform.localScale = new UnityEngine.Vector3(-1f, this.transform.localScale.y, this.transform.localScale.z);
        }
        /// <summary>
        /// The map height is taken at the given point, then the whole vector goes through the
        /// isometric conversion into localPosition.
        /// </summary>
        public void ForceUpdateShadowPos(UnityEngine.Vector3 worldPos)
        {
            worldPos.y = ValdaRix.Battle.MapManager.MapHeight(worldPos);
            this.transform.localPosition = ValdaRix.Battle.STATIC.TransVector3_XY_To_Isometry(worldPos);
        }
        /// <summary>
        /// Only y changes, in world space.
        /// </summary>
        public void UpdateShadowY()
        {
            UnityEngine.Vector3 shadowPos = this.transform.position;
            shadowPos.y = ValdaRix.Battle.MapManager.MapHeight(shadowPos);
            this.transform.position = shadowPos;
        }
        public void ShowShadow()
        {
            this._shadow.SetActive(true);
        }
        public void HideShadow()
        {
            this._shadow.SetActive(false);
        }
    }
}

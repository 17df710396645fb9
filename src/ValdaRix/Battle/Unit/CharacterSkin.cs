/*
 * Collects a character model's animator, renderers, anchor transforms and ragdoll bodies so battle
 * code can reach them, and switches the model's look and physics state. Material calls swap the
 * body material or every skinned material, turn shadows off and set the animator's Fresnel float
 * to match; ResetAllMaterials undoes this. Ragdoll force goes to the first rigidbody at the hip
 * and arms a flag that ResetRagdoll needs before it clears velocities. Necromance launches the
 * ragdoll upward and starts CO_Necrom.
 */
namespace ValdaRix.Battle
{
    public partial class CharacterSkin : ValdaRix.Common.BehaviourBase
    {
        [UnityEngine.Header("Anim")]
        [UnityEngine.SerializeField]
        private UnityEngine.Animator _anim;
        [UnityEngine.SerializeField]
        private ValdaRix.Battle.UnitAnimEventCatcher _animEventCatcher;
        [UnityEngine.Space]
        [UnityEngine.Header("Need Render")]
        [UnityEngine.SerializeField]
        private UnityEngine.SkinnedMeshRenderer _bodyRenderer;
        [UnityEngine.SerializeField]
        private UnityEngine.SkinnedMeshRenderer[] _allRenderers;
        [UnityEngine.SerializeField]
        private UnityEngine.MeshRenderer[] _additionalRenderers;
        [UnityEngine.Header("Need Transform")]
        [UnityEngine.SerializeField]
        private UnityEngine.Transform _t_HipTransform;
        [UnityEngine.SerializeField]
        private UnityEngine.Transform _t_OverHead;
        [UnityEngine.SerializeField]
        private UnityEngine.Transform _t_GunFire;
        [UnityEngine.Header("Weapon")]
        [UnityEngine.SerializeField]
        private UnityEngine.Transform _t_WeaponAnchor;
        [UnityEngine.SerializeField]
        private UnityEngine.Transform _t_WeaponAnchor_Other;
        /// <summary>
        /// AddForceToRagdoll pushes only element 0; ResetRagdoll zeroes every element.
        /// </summary>
        [UnityEngine.Space]
        [UnityEngine.Header("Ragdoll Bones")]
        [UnityEngine.SerializeField]
        private UnityEngine.Rigidbody[] _ragdollRigidbodys;
        [UnityEngine.Space]
        [UnityEngine.Header("Material")]
        [UnityEngine.SerializeField]
        private UnityEngine.Material _originMaterial_Body;
        /// <summary>
        /// Only AddForceToRagdoll sets this, and only when ragdoll bodies exist; ResetRagdoll does
        /// nothing while it is false. The EnableRagdoll property does not read or write it.
        /// </summary>
        private bool _enableRagdoll;
        public UnityEngine.Animator Anim
        {
            get { return this._anim; }
        }
        public ValdaRix.Battle.UnitAnimEventCatcher AnimEventCatcher
        {
            get { return this._animEventCatcher; }
        }
        public UnityEngine.SkinnedMeshRenderer BodyRenderer
        {
            get { return this._bodyRenderer; }
        }
        public UnityEngine.Material OriginMaterial_Body
        {
            get { return this._originMaterial_Body; }
        }
        public UnityEngine.Transform T_HipTransform
        {
            get { return this._t_HipTransform; }
        }
        public UnityEngine.Transform T_OverHead
        {
            get { return this._t_OverHead; }
        }
        public UnityEngine.Transform T_GunFire
        {
            get { return this._t_GunFire; }
        }
        public UnityEngine.Transform T_WeaponAnchor
        {
            get { return this._t_WeaponAnchor; }
        }
        public UnityEngine.Transform T_WeaponAnchor_Other
        {
            get { return this._t_WeaponAnchor_Other; }
        }
        public UnityEngine.Rigidbody[] RagdollRigidbodys
        {
            get { return this._ragdollRigidbodys; }
        }
        public bool EnableRagdoll
        {
            get;
            set;
        }
        /// <summary>
        /// True if the main anchor's first child is active, otherwise the result of the other
        /// anchor's first child; an empty anchor counts as hidden.
        /// </summary>
        public bool WeaponVisible
        {
            get
            {
                if((this.T_WeaponAnchor.childCount > 0) && this.T_WeaponAnchor.GetChild(0).gameObject.active)
                {
                    return true;
                }
                
                if(this.T_WeaponAnchor_Other.childCount <= 0)
                {
                    return false;
                }
                
                return this.T_WeaponAnchor_Other.GetChild(0).gameObject.active;
            }
            set
            {
                if(this.T_WeaponAnchor.childCount > 0)
                {
                    this.T_WeaponAnchor.GetChild(0).gameObject.SetActive(value);
                }
                
                // The other anchor's weapon is always hidden when value is false, but shown only
                // if the main weapon did not end up visible. With a main weapon, true makes
                // WeaponVisible true and this step is skipped, so one weapon shows; with an empty
                // main anchor and an inactive other weapon, the other weapon is activated.
                if((this.T_WeaponAnchor_Other.childCount > 0) && ((value == false) || (this.WeaponVisible == false)))
                {
                    this.T_WeaponAnchor_Other.GetChild(0).gameObject.SetActive(value);
                }
                
            }
        }
        public void SetAnimEventTargetUnit(ValdaRix.Battle.Unit hostUnit)
        {
            this.AnimEventCatcher.TargetUnit = hostUnit;
        }
        public void AddForceToRagdoll(UnityEngine.Vector3 force)
        {
            // Cleared first so that a failed call leaves ResetRagdoll with nothing to undo.
            this._enableRagdoll = false;
            UnityEngine.Rigidbody[] ragdollBodies = this.RagdollRigidbodys;
            if((ragdollBodies != null) && (ragdollBodies.Length > 0))
            {
                this._enableRagdoll = true;
                // The force is applied at the hip's position, so it can add spin as well as a
                // push.
                this.RagdollRigidbodys[0].AddForceAtPosition(force, this.T_HipTransform.position);
            }
            else
            {
                UnityEngine.Debug.Log("AddForceToRagdoll Failed. Bip Is Null");
            }
        }
        public void ResetRagdoll()
        {
            // Without a successful AddForceToRagdoll since the last reset there is no motion to
            // clear.
            if(this._enableRagdoll == false)
            {
                return;
            }
            
            foreach(UnityEngine.Rigidbody body in this.RagdollRigidbodys)
            {
                body.velocity = UnityEngine.Vector3.zero;
                body.angularVelocity = UnityEngine.Vector3.zero;
            }
            
            this._enableRagdoll = false;
        }
        public void SetBodyMaterial(UnityEngine.Material mat)
        {
            this.BodyRenderer.material = mat;
            this.BodyRenderer.receiveShadows = false;
            this.BodyRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            // A non-null material sets Fresnel to 1, and null sets it to 0.
            this.Anim.SetFloat("Fresnel", (mat == null) ? 0f : 1f);
        }
        public void SetMaterialToAllRenderers(UnityEngine.Material mat)
        {
            // Only skinned renderers change; _additionalRenderers keep their materials.
            foreach(UnityEngine.SkinnedMeshRenderer renderer in this._allRenderers)
            {
                renderer.material = mat;
                renderer.receiveShadows = false;
                renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }
            
            this.Anim.SetFloat("Fresnel", (mat == null) ? 0f : 1f);
        }
        public void ResetAllMaterials()
        {
            foreach(UnityEngine.SkinnedMeshRenderer renderer in this._allRenderers)
            {
                // Every skinned renderer gets the body's original material, and shadows come back
                // on.
                renderer.material = this._originMaterial_Body;
                renderer.receiveShadows = true;
                renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            }
            
            this.Anim.SetFloat("Fresnel", 0f);
        }
        public void Necromance()
        {
            if(ValdaRix.Battle.NecromanceManager.HasNecromanceState == false)
            {
                return;
            }
            
            // For example, a random z of -120 gives a force of (0, 300, -120), straight up with a
            // sideways tilt.
            this.AddForceToRagdoll((UnityEngine.Vector3.up * 300f) + new UnityEngine.Vector3(0f, 0f, UnityEngine.Random.Range(-250f, 250f)));
            this.StartCoroutine(this.CO_Necrom());
        }
    }
}

/*
 * Starts the battle scene. Awake registers the shared instance, then initializes the static
 * tables, local data, user data and the delay manager in that order. Start fills every object pool
 * on the first frame. ClientRes loads item sprites from Resources by enum name.
 */
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    //씬 1의 시작 : 정적 데이터, 유저 데이터, 풀 초기화
    public class GameManager : MonoBehaviour
    {
        private static GameManager _shared;

        public static GameManager Shared
        {
            get
            {
                // Unity's overloaded null check is also true for a destroyed instance, so a call
                // made before Awake or after destruction falls back to a scene search.
                if (_shared == null)
                    _shared = FindObjectOfType<GameManager>();
                return _shared;
            }
        }

        public Player Player => BattleManager.Shared.Player;

        public ClientRes ClientRes { get; } = new ClientRes();

        private void Awake()
        {
            _shared = this;

            // The parser must be installed before Load, and later steps read those tables, so keep
            // this order.
            Helper.Init(new Parser());
            Helper.Load(null);
            LocalDataManager.Init();
            UserData.Init();
            CDelayManager.My = new CDelayManager();
        }

        //풀은 씬의 프리팹이 모두 준비된 뒤 (첫 프레임) 채운다
        private void Start()
        {
            BulletPool.InitObjectPool();
            EffectPool.InitObjectPool();
            UnitPool.InitObjectPool();
            MonoPool.InitObjectPool();
            BattleDmgFontPool.InitObjectPool();
            BattleHpBarPool.InitObjectPool();
        }
    }

    //아이템 스프라이트 (리소스가 없으면 null = 코인 이미지)
    public class ClientRes
    {
        /// <summary>
        /// The path is "Item/" plus the enum name, for example "Item/Gold" for E_ItemType.Gold.
        /// </summary>
        public Sprite GetItemSpriteByType(E_ItemType itemType) => Resources.Load<Sprite>("Item/" + itemType);
    }
}

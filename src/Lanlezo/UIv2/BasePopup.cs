namespace Lanlezo.UIv2
{
    // 팝업 / 페이지 : Pop 으로 열고 Close 로 닫는다
    public class BasePopup : UIBase
    {
        public virtual void Init()
        {
        }

        /// <summary>
        /// Only hides the object. It stays in the hierarchy, so PopupStack.Push can find it again.
        /// </summary>
        public virtual void Close()
        {
            SetActive(false);
        }
    }
}

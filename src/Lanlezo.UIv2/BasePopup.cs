namespace Lanlezo.UIv2
{
    // A popup or page: Pop shows it, Close hides it.
    public class BasePopup : UIBase
    {
        public virtual void Init()
        {
        }

        public virtual void Close()
        {
            SetActive(false);
        }
    }
}

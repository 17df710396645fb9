using System.Linq;
using UnityEngine;

namespace Lanlezo.UIv2
{
    // The popups over the UI, opened by name: Push pops the popup of that name among this object's children, on top of the others.
    public class PopupStack : MonoBehaviour
    {
        public BasePopup Push(string popupName)
        {
            var popup = GetComponentsInChildren<BasePopup>(true).First(p => p.name == popupName);
            popup.Pop();
            popup.transform.SetAsLastSibling();
            return popup;
        }
    }
}

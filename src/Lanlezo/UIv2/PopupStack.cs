using System.Linq;
using UnityEngine;

namespace Lanlezo.UIv2
{
    // 이름으로 여는 팝업 : Push 는 자식 중 그 이름의 팝업을 맨 위에 띄운다
    public class PopupStack : MonoBehaviour
    {
        public BasePopup Push(string popupName)
        {
            // Inactive children are included, so closed popups are found. An unknown name throws
            // from First.
            var popup = GetComponentsInChildren<BasePopup>(true).First(p => p.name == popupName);
            popup.Pop();
            // The last sibling draws on top of the others.
            popup.transform.SetAsLastSibling();
            return popup;
        }
    }
}

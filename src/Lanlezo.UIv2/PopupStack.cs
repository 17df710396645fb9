using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lanlezo.UIv2
{
    // The open popups, last on top: Push pops the popup of that name among this object's children, Pop closes the top one.
    public class PopupStack : MonoBehaviour
    {
        private readonly Stack<BasePopup> _stack = new Stack<BasePopup>();

        public BasePopup Push(string popupName)
        {
            var popup = GetComponentsInChildren<BasePopup>(true).FirstOrDefault(p => p.name == popupName);
            if (popup == null)
            {
                Debug.LogWarning("No popup named " + popupName);
                return null;
            }
            popup.Pop();
            _stack.Push(popup);
            return popup;
        }

        public void Pop()
        {
            if (_stack.Count > 0)
                _stack.Pop().Close();
        }
    }
}

using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Lanlezo.UIv2
{
    // UI 베이스 : Button 필드의 클릭은 OnButtonEvent 로 간다
    public class UIBase : MonoBehaviour
    {
        public Action<Button> OnButton { get; set; }

        protected virtual void Awake()
        {
            // DeclaredOnly sees one class at a time, so this walks up to, but not including,
            // UIBase. Buttons assigned after Awake get no listener.
            for (var type = GetType(); type != typeof(UIBase); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity's bool check skips unassigned or destroyed buttons.
                    if (field.FieldType == typeof(Button) && field.GetValue(this) is Button button && button)
                        button.onClick.AddListener(() => OnButtonEvent(button));
                }
            }
        }

        public virtual void OnButtonEvent(Button button)
        {
            OnButton?.Invoke(button);
        }

        public virtual void Pop()
        {
            SetActive(true);
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }
    }
}

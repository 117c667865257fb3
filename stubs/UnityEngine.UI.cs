// Stand-in for Unity's UI and event types (namespaces UnityEngine.UI and UnityEngine.Events): the
// members these scripts call, and the engine's delivery of a click. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
                listener();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;

        public void SetNativeSize()
        {
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick { get; } = new UnityEvent();

        public Image image
        {
            get { return GetComponent<Image>() ?? gameObject.AddComponent<Image>(); }
        }

        /// <summary>The engine's part: a click reaches the listeners only while the button can take it.</summary>
        public bool Click()
        {
            if (!gameObject.activeInHierarchy || !enabled || !interactable)
                return false;
            onClick.Invoke();
            return true;
        }
    }
}

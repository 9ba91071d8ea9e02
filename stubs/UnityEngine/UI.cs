// Stand-in for the Unity engine, which no registry serves: the UI widgets that the game sets. Each
// change that a player would see is printed.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text
        {
            get;
            set
            {
                field = value;
                PlayerLoop.Print(name + ": \"" + value.Replace("\n", "\\n") + "\"");
            }
        } = "";
    }

    public class Button : Component
    {
        /// <summary>
        /// What a click calls, wired by the host as the editor's OnClick list is.
        /// </summary>
        public Action onClick;

        public bool interactable
        {
            get;
            set
            {
                if (value != field)
                    PlayerLoop.Print(name + (value ? " interactable" : " not interactable"));
                field = value;
            }
        } = true;
    }

    public class Slider : Component
    {
        public float value
        {
            get;
            set
            {
                field = value;
                PlayerLoop.Print(name + " " + value.ToString("0.00"));
            }
        }
    }
}

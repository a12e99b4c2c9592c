// Stand-in for Unity UI Extensions' HorizontalScrollSnap (UnityEngine.UI.Extensions; plain, nothing drawn or scrolled):
// keeps its pages (the children added) and the current page; NextButton's Button is interactable while a next page exists.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public GameObject NextButton;

        private readonly List<GameObject> pages = new List<GameObject>();
        private int currentPage;

        // Host-facing: the page shown.
        public int CurrentPage
        {
            get { return currentPage; }
        }

        private void Awake()
        {
            ToggleNavigationButtons();
        }

        public void NextScreen()
        {
            if (currentPage < pages.Count - 1) GoToScreen(currentPage + 1);
        }

        public void GoToScreen(int screenIndex)
        {
            if (screenIndex < 0 || (screenIndex >= pages.Count && screenIndex != 0)) return;
            currentPage = screenIndex;
            ToggleNavigationButtons();
        }

        public void AddChild(GameObject GO)
        {
            if (GO.transform.parent == null) GO.transform.SetParent(transform, false);
            pages.Add(GO);
            ToggleNavigationButtons();
        }

        public void RemoveAllChildren(out GameObject[] ChildrenRemoved)
        {
            pages.RemoveAll(page => page == null);
            ChildrenRemoved = pages.ToArray();
            foreach (GameObject page in ChildrenRemoved) page.transform.SetParent(null, false);
            pages.Clear();
            currentPage = 0;
            ToggleNavigationButtons();
        }

        // The asset's NextButton carries a Button (the scripts read it); one is added when the wiring left it bare.
        private void ToggleNavigationButtons()
        {
            if (NextButton == null) return;
            Button button = NextButton.GetComponent<Button>();
            if (button == null) button = NextButton.AddComponent<Button>();
            button.interactable = currentPage < pages.Count - 1;
        }
    }
}

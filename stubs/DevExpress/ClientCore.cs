// Stand-in for members of the DevExpress WPF core library (namespace DevExpress.Xpf.Core) that the
// client shell (BriroRex Container and Login) uses, which no registry serves. Written from those
// callers only; no drawing of its own beyond the WPF base classes.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    /// <summary>A named theme; the stand-in ships no themes, so only the name is kept.</summary>
    public class Theme
    {
        public static readonly Theme MetropolisLight = new Theme("MetropolisLight");

        public Theme(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>The busy mark laid over a panel; its Content is the text shown.</summary>
    public class WaitIndicator : ContentControl
    {
        public static readonly DependencyProperty DeferedVisibilityProperty =
            DependencyProperty.Register("DeferedVisibility", typeof(bool), typeof(WaitIndicator), new PropertyMetadata(false));

        public bool DeferedVisibility
        {
            get { return (bool)GetValue(DeferedVisibilityProperty); }
            set { SetValue(DeferedVisibilityProperty, value); }
        }
    }

    public enum TransitionEffect { None, Fade, LineReveal }

    public interface IWorkspaceManager
    {
        TransitionEffect TransitionEffect { get; set; }
        void ApplyWorkspace(string name);
    }

    /// <summary>
    /// Keeps the layout workspaces of one element. Applying a workspace selects it by name; the
    /// stand-in stores no layouts, so the element's layout stays as it is.
    /// </summary>
    public class WorkspaceManager : IWorkspaceManager
    {
        static readonly Dictionary<FrameworkElement, WorkspaceManager> managers = new Dictionary<FrameworkElement, WorkspaceManager>();

        public static IWorkspaceManager GetWorkspaceManager(FrameworkElement element)
        {
            WorkspaceManager manager;
            if (!managers.TryGetValue(element, out manager))
            {
                manager = new WorkspaceManager();
                managers.Add(element, manager);
            }
            return manager;
        }

        public TransitionEffect TransitionEffect { get; set; }

        public string CurrentWorkspace { get; private set; }

        public void ApplyWorkspace(string name)
        {
            CurrentWorkspace = name;
        }
    }
}

using CostAssistant.ServiceReference;

// The tests run on every part in one process and share the static Config paths.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace costassistant
{
    /// <summary>
    /// Test double of the WPF main window: the WPF-free code reads only the logged-in user from it.
    /// </summary>
    public class MainWindow
    {
        public static User LoginUser { get; set; }
    }
}

#pragma warning disable 1591

namespace WpfApplication3 {

    public partial class App : System.Windows.Application {
    }
}

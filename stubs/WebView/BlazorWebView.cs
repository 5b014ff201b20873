// Stand-in for Microsoft.AspNetCore.Components.WebView.WindowsForms (BlazorWebView, WebView2), which is not served:
// a plain WinForms control holding the members 020_AuxForms calls (Services, HostPage, RootComponents.Add<T>).
// AddBlazorWebView comes from the served Microsoft.AspNetCore.Components.WebView.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.AspNetCore.Components;

namespace Microsoft.AspNetCore.Components.WebView.WindowsForms
{
    /// <summary>
    /// Unlike the real BlazorWebView, which hosts WebView2 and renders its root components into
    /// HostPage, this control shows nothing: Services, HostPage and RootComponents only keep what
    /// callers set.
    /// </summary>
    public class BlazorWebView : Control
    {
        public IServiceProvider Services { get; set; }
        public string HostPage { get; set; }
        public RootComponentsCollection RootComponents { get; } = new();
    }

    public class RootComponent
    {
        public RootComponent(string selector, Type componentType, IDictionary<string, object> parameters)
        {
            Selector = selector;
            ComponentType = componentType;
            Parameters = parameters;
        }
        public string Selector { get; }
        public Type ComponentType { get; }
        public IDictionary<string, object> Parameters { get; }
    }

    public class RootComponentsCollection : ObservableCollection<RootComponent>
    {
        public void Add<TComponent>(string selector, IDictionary<string, object> parameters = null) where TComponent : IComponent
            => Add(new RootComponent(selector, typeof(TComponent), parameters));
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class BlazorWebViewServiceCollectionExtensions
    {
        public static IServiceCollection AddWindowsFormsBlazorWebView(this IServiceCollection services) => services.AddBlazorWebView();
    }
}

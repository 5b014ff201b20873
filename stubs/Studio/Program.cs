// Stand-in for the host platform's designer (studio): a Blazor Server app on 127.0.0.1 that lists the package's designer
// activities and edits one through its ParentEventIde members.
using IDELibrary.Services;
using Studio;
using Studio.Components;

Robot.MonoWinForms.Register();
var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5050");
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddSingleton(ActivityCatalog.Load());
builder.Services.AddSingleton(ActivityCatalog.NewDataIdeService());

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();

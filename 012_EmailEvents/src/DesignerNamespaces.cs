// Namespaces that 013 EmailEventsIde names only in usings (GetEmailAssistant.razor.cs, ConfigureMailAccountIdeParameters.cs): they must exist.
namespace EmailEvents.SaveEmail { public sealed class NamespacePlaceholder { } }
namespace EmailEvents.ConfigureMailAccountSupport { public sealed class NamespacePlaceholder { } }

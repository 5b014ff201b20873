namespace EmailEventsIde;

/// <summary>Named only in a using static (ConfigureMailAccountIdeParameters.cs); no member is used.</summary>
public static class EmailtoolTranslation { }

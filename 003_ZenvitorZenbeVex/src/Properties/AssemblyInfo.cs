using System.Runtime.CompilerServices;

// Logging reads the log4net section of ZenbeVex.exe.config.
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
[assembly: InternalsVisibleTo("ZenbeVex.Tests")]

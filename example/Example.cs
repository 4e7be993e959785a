#:project ../src/Common.Log.csproj
// Prints LogUtility's calls to the console through log4net's basic configuration.
using System;
using Common.Log;
using log4net.Config;

BasicConfigurator.Configure();
LogUtility.Info("Started");
LogUtility.WarnFormatted("{0} items left", 3);
LogUtility.Error("Failed", new InvalidOperationException("example"));

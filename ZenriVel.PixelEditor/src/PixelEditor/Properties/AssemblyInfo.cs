using System.Reflection;

[assembly: AssemblyTitle("ZenriVel Pixel Editor")]
[assembly: AssemblyProduct("ZenriVel Pixel Editor")]
[assembly: AssemblyCompany("ZenriVel")]
[assembly: AssemblyCopyright("Copyright © " + ZenriVel.AssemblyConstants.FirstPublicationYear
    + (ZenriVel.AssemblyConstants.CurrentPublicationYear == ZenriVel.AssemblyConstants.FirstPublicationYear ? "" : "-" + ZenriVel.AssemblyConstants.CurrentPublicationYear)
    + " ZenriVel")]
[assembly: AssemblyVersion("1.0.0.0")]

/*
 * Finds the add-in's own application object among Revit's loaded external applications by type
 * test. It returns the first one that implements IRevitApplication, or null when none does, which
 * RevitCommand turns into a failed result.
 */
using Autodesk.Revit.UI;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal static class UIApplicationExtensions
    {
        public static IRevitApplication GetOurApplication(this UIApplication application)
        {
            foreach (object loadedApplication in application.LoadedApplications)
            {
                if (loadedApplication is IRevitApplication ourApplication)
                {
                    return ourApplication;
                }
            }

            return null;
        }
    }
}

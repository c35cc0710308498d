/*
 * Classifies path kinds, revision numbering scope and view disciplines.
 */
namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{

    public enum PathType
    {
        Relative,
        Absolute,
        Server,
        Content,
        Unknown
    }

    public enum RevisionNumbering
    {
        PerProject,
        PerSheet
    }

    public enum ViewDiscipline
    {
        Architectural = 1,
        Structural = 2,
        Mechanical = 4,
        Electrical = 8,
        Plumbing = 16,
        /// <summary>
        /// 4095 sets the low twelve bits, covering every single-bit discipline value above.
        /// </summary>
        Coordination = 4095
    }
}

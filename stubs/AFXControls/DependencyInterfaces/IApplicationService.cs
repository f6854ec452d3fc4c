// Stands in for the AFXControls library: its application info service (a platform implements it).
namespace AFXControls.DependencyInterfaces
{
    /// <summary>
    /// Facts about the installed app.
    /// </summary>
    public interface IApplicationService
    {
        /// <summary>The version and build, e.g. "1.2.3 (45)".</summary>
        string GetVersionAndBuild();
    }
}

namespace Qualerex.MassScheduling.Common
{
    public static class WorkspaceNames
    {
        /// <summary>
        /// The view closes itself through the workspace registered under this name.
        /// </summary>
        public const string PrimaryWorkspace = "PrimaryWorkspace";
    }
}

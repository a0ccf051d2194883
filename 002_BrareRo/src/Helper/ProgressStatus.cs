/*
 * Lists progress states, with three separate pause causes: application, costed network, no
 * network.
 */
namespace BrareRo.Helper
{
    public enum ProgressStatus
    {
        Canceled,
        Completed,
        Error,
        Idle,
        PausedByApplication,
        PausedCostedNetwork,
        PausedNoNetwork,
        Running,
        Waiting
    }
}

/*
 * Underlying values run from 0 to 3 in declared order, so zero reads as Canceled.
 */
using System.Diagnostics.CodeAnalysis;

namespace BelneLia.SimulationService.Entities
{
    public enum ExecutionQueueInfoStatus
    {
        Canceled,
        NotActive,
        Active,
        Processed
    }
}

/*
 * Shared contract for the string CreatedDate carried by the case, request and object entities.
 */
using System.Diagnostics.CodeAnalysis;

namespace BelneLia.SimulationService.Entities
{
    public interface ITrackChanges
    {
        string CreatedDate { get; set; }
    }
}

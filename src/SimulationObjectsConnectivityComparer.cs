/*
 * Treats two connectivity records as equal when they share SimulationObjectId and InputOutputID,
 * ignoring their own id and IsOutput; two null InputOutputID values count as equal.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class SimulationObjectsConnectivityComparer : IEqualityComparer<SimulationObjectsConnectivity>
    {
        public bool Equals(SimulationObjectsConnectivity x, SimulationObjectsConnectivity y)
        {
            return (x.SimulationObjectId.Equals(y.SimulationObjectId)) && (x.InputOutputID.Equals(y.InputOutputID));
        }
        public int GetHashCode(SimulationObjectsConnectivity obj)
        {
            return base.GetHashCode();
        }
    }
}

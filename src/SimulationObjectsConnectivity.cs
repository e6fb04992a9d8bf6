/*
 * Links a simulation object, by SimulationObjectId, to an optional InputOutputID with an optional
 * IsOutput flag; the navigation named SimulationCase is typed SimulationObject.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class SimulationObjectsConnectivity
    {
        public int SimulationObjectsConnectivityId { get; set; }
        public Guid SimulationObjectId { get; set; }
        public Guid? InputOutputID { get; set; }
        public bool? IsOutput { get; set; }

        public virtual SimulationObject SimulationCase { get; set; }
    }
}

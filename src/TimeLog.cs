/*
 * Maps a MonitorEventLog row timing one named step of a scenario execution request: ISO 8601 begin
 * and end strings, elapsed TimeSpan, optional error text, a parent step name and an optional
 * RunId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    [Table("MonitorEventLog")]
    public class TimeLog
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string BeginTimeIso8601 { get; set; }
        public string EndTimeIso8601 { get; set; }
        public Guid ScenarioExecutionRequestId { get; set; }
        public TimeSpan ElapsedTime { get; set; }
        public string Error { get; set; }
        public string ParentName { get; set; }
        public int? RunId { get; set; }
    }
}

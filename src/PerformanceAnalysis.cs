/*
 * Describes one tracked performance counter for a process within a scenario execution request,
 * with BeginTrackingTime held as a string.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class PerformanceAnalysis
    {
        public PerformanceAnalysis()
        {
            // An empty ConcurrentBag lets samples be added from several threads at once; being
            // NotMapped, these PerformanceLog samples live only in memory.
            ConcurrentLogs = new ConcurrentBag<PerformanceLog>();
        }
        public int PerformanceAnalysisId { get; set; } 
        public string CounterName { get; set; }
        public string Categoryname { get; set; }
        public string ProcessName { get; set; }
        public int ProcessId { get; set; } 
        public string BeginTrackingTime{ get; set; } 
        public Guid ScenarioExecutionRequestId { get; set; }
        
        [NotMapped]
        public virtual ConcurrentBag<PerformanceLog> ConcurrentLogs { get; set; }
    }
}

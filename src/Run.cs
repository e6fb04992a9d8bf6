/*
 * Maps one Run of a scenario execution request: its file location, status, convergence flag, error
 * text and the VariableValue results it produced. The constructor starts VariableValues as an
 * empty HashSet, so results can be added to a new run straight away.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    [Table("Run")]
    public class Run
    {
        public Run() 
        {
            VariableValues = new HashSet<VariableValue>();
        }

        public int RunId { get; set; }
        public string FilePath { get; set; }
        public string GeneratedFileName { get; set; }
        public string RunNum { get; set; } 
        public RunStatus Status { get; set; }
        public bool isConverged { get; set; }
        public Guid ScenarioExecutionRequestId { get; set; }
        public string ErrorMessage { get; set; }

        public virtual ScenarioExecutionRequest ScenarioExecutionRequest { get; set; }
        public virtual ICollection<VariableValue> VariableValues { get; set; }
    }

    /// <summary>
    /// Values follow declared order with NotProcessed at 0, so a Run whose Status is never set
    /// reads as NotProcessed.
    /// </summary>
    public enum RunStatus
    {
        NotProcessed,
        Processed,
        Active,
        RunFailed,
        ExtractFailed,
        ConsumeFailed,
        Stopped,
        UknownError
    }
}

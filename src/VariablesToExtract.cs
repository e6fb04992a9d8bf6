/*
 * Maps a row of the VariablesRequestedToStore table pairing a scenario execution request with one
 * variable definition; these rows back the request's VariablesToExtract collection.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    [Table("VariablesRequestedToStore")]
    public class VariablesToExtract
    {
        [Key]
        public int VariableToExtractId { get; set; }
        public Guid VariableDefinitionId { get; set; }
        public Guid ScenarioExecutionRequestId { get; set; }

        public virtual ScenarioExecutionRequest ScenarioExecutionRequest { get; set; }
        public virtual VariableDefinition VariableDefinition { get; set; }
    }
}

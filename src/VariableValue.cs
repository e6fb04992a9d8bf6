/*
 * Stores one string value of a variable definition for one run, linked by VariableDefinitionId and
 * RunId; FullName is not mapped and exists only in memory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class VariableValue
    {
        [Key]
        public int VariableValueId { get; set; }
        public Guid VariableDefinitionId { get; set; }
        public int RunId { get; set; }
        public string Value { get; set; }

        public virtual Run Run { get; set; }
        public virtual VariableDefinition VariableDefinition { get; set; }

        [NotMapped]
        public string FullName { get; set; }
    }
}

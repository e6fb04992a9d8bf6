/*
 * Describes one variable of a simulation object, with type, unit, range and base value held as
 * strings, and collects the VariableValue results recorded for it. Both ids are
 * database-generated, and VariableDefinitionId also starts as a new Guid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class VariableDefinition
    {
        public VariableDefinition() 
        {
            VariableResults = new HashSet<VariableValue>();
        }
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int ClusteredId { get; set; }
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), Key]
        public Guid VariableDefinitionId { get; set; } = Guid.NewGuid();
        
        public Guid SimulationObjectId { get; set; }
        public string Name { get; set; }
        public string ValueType { get; set; }
        public string PhysicalType { get; set; }
        public string Unit { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string BaseValue { get; set; }
        public string Identifier { get; set; }
        public bool IsDependent { get; set; }

        public virtual SimulationObject SimulationObject { get; set; }
        public virtual ICollection<VariableValue> VariableResults { get; set; }

		/// <summary>
		/// Returns an explicitly set name if any, else the object's full name plus Name; object
		/// "A.B" and Name "T" give "A.B.T". The computed path needs SimulationObject set, and
		/// setting null restores it.
		/// </summary>
		[NotMapped]
        public string FullName { get { return _fullName ?? $"{SimulationObject.FullName()}.{Name}"; } set { _fullName = value; } }

        [NotMapped]
        private string _fullName;
    }
}

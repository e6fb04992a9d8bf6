/*
 * Represents one named object in a simulation case together with its variable definitions. Its
 * dotted full name comes from the Parent chain, or from ParentFlowsheet when no Parent is set, and
 * SimulationCase uses that name to find and merge objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class SimulationObject : ITrackChanges
    {
        public SimulationObject()
        {
            VariableDefinitions = new HashSet<VariableDefinition>();
        }
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int ClusteredId { get; set; }
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), Key]
        public Guid SimulationObjectId { get; set; } = Guid.NewGuid();
        public Guid SimulationCaseId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
		/// <summary>
		/// Not mapped, so for loaded objects FullName() relies on Parent.
		/// </summary>
		[NotMapped]
		public string ParentFlowsheet { get; set; } 
		public string CreatedDate { get; set; }

		public virtual SimulationObject Parent { get; set; }
        public Guid? ParentId { get; set; }

        public virtual SimulationCase SimulationCase { get; set; }
        public virtual ICollection<SimulationObject> UnitsOfOperation { get; set; }
        public virtual ICollection<VariableDefinition> VariableDefinitions { get; set; }

        /// <summary>
        /// Contains uses VariableDefinition's default reference equality, so only the same instance
        /// is rejected. On adding, it points the definition back here, copies the current
        /// SimulationObjectId and returns true.
        /// </summary>
        public bool AddVariableResults(VariableDefinition newVar)
        {
            if (!VariableDefinitions.Contains(newVar))
            {
                VariableDefinitions.Add(newVar);
                newVar.SimulationObject = this;
                newVar.SimulationObjectId = this.SimulationObjectId;
                return true;
            }
            return false;
        }

        public void AddVariablesResults(IEnumerable<VariableDefinition> newVars)
        {
            foreach (var newVar in newVars)
            {
                AddVariableResults(newVar);
            }
        }

        public void AddParentToVarResults()
        {
            foreach (VariableDefinition vr in VariableDefinitions)
            {
                vr.SimulationObject = this;
                vr.SimulationObjectId = this.SimulationObjectId;
            }
        }

        /// <summary>
        /// Recurses up Parent, which must not form a cycle. Example: Name "P1", no Parent and
        /// ParentFlowsheet "Main" give "Main.P1"; a blank parent name gives just "P1".
        /// </summary>
        public string FullName()
        {
            string parentFullName = this.Parent != null ? this.Parent.FullName() : this.ParentFlowsheet;
            return string.IsNullOrWhiteSpace(parentFullName) ? Name : $"{parentFullName}.{Name}";
        }
    }
}

/*
 * Holds a simulation case and its simulation objects, and keeps that set free of duplicate full
 * names. New objects pass through AddSimulationObjects, which adopts an object or merges its
 * variables into the existing object with the same full name. FixHierarchyReferences then links
 * each object to its parent flowsheet object, using GetHierarchy to create missing Hierarchy
 * objects. Every full-name lookup computes names from Parent and ParentFlowsheet, so results
 * change once those are set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class SimulationCase : ITrackChanges
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int ClusteredId { get; set; }
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), Key]
        public Guid SimulationCaseId { get; set; } = Guid.NewGuid();
        public string CaseType { get; set; }
        public string CaseName { get; set; }
        public string CreatedDate { get; set; }
        public string BaseCaseFilePath { get; set; }

        public virtual ICollection<ScenarioExecutionRequest> ScenarioExecutionRequests { get; set; }
        public virtual ICollection<SimulationObject> SimulationObjects { get; set; }
        public string SimCaseLicenses { get; set; }
        
        public SimulationCase()
        {
            ScenarioExecutionRequests = new HashSet<ScenarioExecutionRequest>();
            SimulationObjects = new HashSet<SimulationObject>();
        }

        /// <summary>
        /// Matches on Name and the in-memory ParentFlowsheet string, not on Parent, and returns the
        /// first match or null.
        /// </summary>
        public SimulationObject FindSimulationObject(string name, string flowsheet)
        {
            return SimulationObjects.FirstOrDefault(objectResult => objectResult.Name == name && objectResult.ParentFlowsheet == flowsheet);
        }

        /// <summary>
        /// Builds FullName() for every object by walking its parent chain, so cost grows with
        /// object count and nesting depth; returns the first match or null.
        /// </summary>
        public SimulationObject FindSimulationObject(string fullName)
        {
            return SimulationObjects.FirstOrDefault(objectResult => objectResult.FullName() == fullName);
        }

        public void AddSimulationObject(SimulationObject newObjectResults)
        {
            this.AddSimulationObjects(new[] { newObjectResults });
        }


        [ExcludeFromCodeCoverage]
        public class DuplicateVarException : Exception
        {
            public DuplicateVarException()
            {
            }

            public DuplicateVarException(string message)
                : base(message)
            {
            }

            public DuplicateVarException(string message, Exception innerException)
                : base(message, innerException)
            {
            }

            protected DuplicateVarException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }


        public void AddSimulationObjects(SimulationCase caseResults)
        {
            AddSimulationObjects(caseResults.SimulationObjects);
        }
        /// <summary>
        /// Lookup runs against the live collection, so when the input holds two objects with the
        /// same full name the second is merged into the first. An adopted object gets this case as
        /// its SimulationCase; for a merged one only its variable definitions move across.
        /// </summary>
        public void AddSimulationObjects(IEnumerable<SimulationObject> newObjectsResults)
        {
            foreach (var simObject in newObjectsResults)
            {
                SimulationObject existingObject = FindSimulationObject(simObject.FullName());               
                if (existingObject == null)
                {
                    simObject.SimulationCase = this;
                    SimulationObjects.Add(simObject);
                }
                else
                    existingObject.AddVariablesResults(simObject.VariableDefinitions);
            }
        }

        /// <summary>
        /// Keys definitions by FullName and keeps the first one met, so later duplicates are
        /// dropped. A definition without an explicit FullName needs its SimulationObject set, which
        /// AddParentToVariables provides.
        /// </summary>
        public Dictionary<string, VariableDefinition> MakeInMemoryVariableDefintionsDictionary()
        {
            var fullNameDictionary = new Dictionary<string, VariableDefinition>();
            foreach (SimulationObject so in SimulationObjects)
            {
                foreach (VariableDefinition varDef in so.VariableDefinitions)
                {
                    if (!fullNameDictionary.ContainsKey(varDef.FullName))
                    {
                        fullNameDictionary.Add(varDef.FullName, varDef);
                    }
                }
            }
            return fullNameDictionary;
        }

        public void AddParentToSimObjects()
        {
            foreach (SimulationObject so in SimulationObjects)
            {
                so.SimulationCase = this;
            }
        }

        /// <summary>
        /// Points each variable definition back at its owning object and copies that object's id.
        /// </summary>
        public void AddParentToVariables()
        {
            foreach (SimulationObject so in SimulationObjects)
            {
                so.AddParentToVarResults();
            }
        }

        /// <summary>
        /// Each ParentFlowsheet name is resolved once and cached, so objects sharing a flowsheet
        /// get the same parent instance, including one GetHierarchy created.
        /// </summary>
        public void FixHierarchyReferences()
        {
            var parentObjectsDictionary = new Dictionary<string, SimulationObject>();
            // An index loop is used because GetHierarchy adds to SimulationObjects mid-loop, which
            // would make a foreach throw; Count is re-read each pass, so added hierarchy objects
            // are visited too.
            for (int i = 0; i < SimulationObjects.Count; i++)
            {
                var simObject = SimulationObjects.ElementAt(i);
                if (!string.IsNullOrEmpty(simObject.ParentFlowsheet))
                {
                    string fullName = simObject.ParentFlowsheet;

                    SimulationObject parentObject;
                    if (parentObjectsDictionary.ContainsKey(fullName))
                    {
                        parentObject = parentObjectsDictionary[fullName];
                    }
                    else
                    {
                        parentObject = FindSimulationObject(fullName);
                        if (parentObject == null)
                        {
                            parentObject = GetHierarchy(fullName);
                        }
                        
                        parentObjectsDictionary.Add(fullName, parentObject);
                    }
                    simObject.Parent = parentObject;
                }
            }
        }

        /// <summary>
        /// Walks the dotted name from the left, keeping the deepest existing prefix, then adds a
        /// chained Hierarchy object per remaining segment and returns the last. Example: for
        /// "A.B.C" with "A" and "A.B" present, "A.B.C" is not found, so C is added with Parent A.B
        /// and ParentFlowsheet "A.B". If every prefix exists the deepest is returned; a name made
        /// only of dots returns null.
        /// </summary>
        public SimulationObject GetHierarchy(string fullName)
        {
            var fullNameSplit = new Queue<string>(fullName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
            SimulationObject parentObject = null;

            bool continueLoop = fullNameSplit.TryPeek(out string segment);
            StringBuilder name = new StringBuilder(segment);
            SimulationObject foundObject = null;
            while (continueLoop)
            {
                foundObject = FindSimulationObject(name.ToString());
                if (foundObject != null)
                {
                    parentObject = foundObject;
                    fullNameSplit.Dequeue();

                    continueLoop = fullNameSplit.TryPeek(out segment);
                    // Once the queue is empty segment is null and a trailing dot is appended, but
                    // the loop ends before that name is used.
                    name.Append($".{segment}");
                }
                else
                {
                    continueLoop = false;
                }
            }

            while(fullNameSplit.Count > 0)
            {
                var hierarchy = new SimulationObject() { Name = fullNameSplit.Dequeue(), Type = "Hierarchy", Parent = parentObject, SimulationCase = this, ParentFlowsheet = parentObject != null ? parentObject.FullName() : string.Empty };
                parentObject = hierarchy;
                SimulationObjects.Add(hierarchy);
            }

            return parentObject;
        }
    }
}

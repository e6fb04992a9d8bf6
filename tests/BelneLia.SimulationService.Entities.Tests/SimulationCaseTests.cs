/*
 * Exercises how a case resolves dotted object paths, adopts or merges incoming objects, restores
 * back references after loading, rebuilds the flowsheet tree with placeholder "Hierarchy" objects,
 * and keys variables by full name. Each test builds a small case in memory and checks object
 * identity with Assert.Same, so the tests show which instance the case keeps after a merge or
 * lookup, not just which name it holds.
 */
using System.Linq;
using Xunit;

namespace BelneLia.SimulationService.Entities.Tests
{
    public class SimulationCaseTests
    {
        // Object paths and lookup
        [Fact]
        public void FullNameWalksParentsAndLookupFindsObjects()
        {
            var f1 = new SimulationObject { Name = "F1" };
            // Parent is set and points to f1, so the full name becomes F1.Pump, not Other.Pump.
            var pump = new SimulationObject { Name = "Pump", Parent = f1, ParentFlowsheet = "Other" };
            // With no Parent link, the full name falls back to the ParentFlowsheet string.
            var valve = new SimulationObject { Name = "Valve", ParentFlowsheet = "F1" };
            var simulationCase = new SimulationCase { SimulationObjects = { f1, pump, valve } };

            Assert.Equal("F1.Pump", pump.FullName());
            Assert.Equal("F1.Valve", valve.FullName());
            Assert.Same(pump, simulationCase.FindSimulationObject("F1.Pump"));
            Assert.Same(valve, simulationCase.FindSimulationObject("Valve", "F1"));
            Assert.Null(simulationCase.FindSimulationObject("F1.Mixer"));
            // Returns null even though pump's full name is F1.Pump: its ParentFlowsheet is still
            // "Other", so this name-plus-flowsheet lookup does not follow the Parent link.
            Assert.Null(simulationCase.FindSimulationObject("Pump", "F1"));
        }

        // Adding objects to a case
        [Fact]
        public void AddSimulationObjectAdoptsNewAndMergesKnown()
        {
            var flow = new VariableDefinition { Name = "Flow" };
            var pressure = new VariableDefinition { Name = "Pressure" };
            var pump = new SimulationObject { Name = "Pump", ParentFlowsheet = "F1", VariableDefinitions = { flow } };
            var simulationCase = new SimulationCase();

            simulationCase.AddSimulationObject(pump);
            // Same name and flowsheet as pump, so the case keeps the first instance and merges
            // into it: flow is already there and is not added twice, and pressure is appended.
            simulationCase.AddSimulationObject(new SimulationObject { Name = "Pump", ParentFlowsheet = "F1", VariableDefinitions = { flow, pressure } });

            Assert.Same(pump, Assert.Single(simulationCase.SimulationObjects));
            Assert.Same(simulationCase, pump.SimulationCase);
            Assert.Equal(new[] { flow, pressure }, pump.VariableDefinitions);
            // The merged-in variable is relinked to the kept object, not to the discarded incoming
            // one.
            Assert.Same(pump, pressure.SimulationObject);
        }

        [Fact]
        public void AddSimulationObjectsFromCaseMergesDuplicatesInOneBatch()
        {
            var pressure = new VariableDefinition { Name = "Pressure" };
            var first = new SimulationObject { Name = "Pump" };
            // Both objects are named Pump with no flowsheet, so within one batch the second merges
            // into the first instead of being added.
            var results = new SimulationCase { SimulationObjects = { first, new SimulationObject { Name = "Pump", VariableDefinitions = { pressure } } } };
            var simulationCase = new SimulationCase();

            simulationCase.AddSimulationObjects(results);

            Assert.Same(first, Assert.Single(simulationCase.SimulationObjects));
            Assert.Same(pressure, Assert.Single(first.VariableDefinitions));
        }

        // Relinking after loading
        [Fact]
        public void AddParentsRelinksObjectsAndVariables()
        {
            var flow = new VariableDefinition { Name = "Flow" };
            var pump = new SimulationObject { Name = "Pump", VariableDefinitions = { flow } };
            var simulationCase = new SimulationCase { SimulationObjects = { pump } };

            // Called after a case is loaded flat, so objects point back to their case and
            // variables point back to their object, including its id.
            simulationCase.AddParentToSimObjects();
            simulationCase.AddParentToVariables();

            Assert.Same(simulationCase, pump.SimulationCase);
            Assert.Same(pump, flow.SimulationObject);
            Assert.Equal(pump.SimulationObjectId, flow.SimulationObjectId);
        }

        // Hierarchy rebuild
        [Fact]
        public void FixHierarchyReferencesLinksExistingParents()
        {
            var f1 = new SimulationObject { Name = "F1", ParentFlowsheet = "" };
            var pump = new SimulationObject { Name = "Pump", ParentFlowsheet = "F1" };
            var simulationCase = new SimulationCase { SimulationObjects = { f1, pump } };

            // Links each object to the existing object whose full name equals its ParentFlowsheet.
            // An empty ParentFlowsheet leaves Parent null, and no objects are created because F1
            // exists.
            simulationCase.FixHierarchyReferences();

            Assert.Same(f1, pump.Parent);
            Assert.Null(f1.Parent);
            Assert.Equal(2, simulationCase.SimulationObjects.Count);
        }

        [Fact]
        public void FixHierarchyReferencesCreatesOnePlaceholderChainForSiblings()
        {
            var pump = new SimulationObject { Name = "Pump", ParentFlowsheet = "F1.Sub" };
            var valve = new SimulationObject { Name = "Valve", ParentFlowsheet = "F1.Sub" };
            var simulationCase = new SimulationCase { SimulationObjects = { pump, valve } };

            // F1.Sub does not exist, so placeholders F1 and Sub are created once and shared by
            // both siblings: 2 objects plus 2 placeholders gives 4.
            simulationCase.FixHierarchyReferences();

            Assert.Equal(4, simulationCase.SimulationObjects.Count);
            Assert.Same(pump.Parent, valve.Parent);
            Assert.Equal("Hierarchy", pump.Parent.Type);
            Assert.Equal("Sub", pump.Parent.Name);
            Assert.Equal("F1", pump.Parent.Parent.Name);
            Assert.Equal("Hierarchy", pump.Parent.Parent.Type);
            Assert.Null(pump.Parent.Parent.Parent);
        }

        [Fact]
        public void GetHierarchyAddsMissingSegmentsUnderLongestExistingPrefix()
        {
            var a = new SimulationObject { Name = "A" };
            var simulationCase = new SimulationCase { SimulationObjects = { a } };

            // A is the longest existing prefix, so only B and C are created under it (1 + 2 = 3
            // objects), and the deepest one, C, is returned.
            var c = simulationCase.GetHierarchy("A.B.C");

            Assert.Equal("A.B.C", c.FullName());
            Assert.Same(a, c.Parent.Parent);
            Assert.Same(simulationCase, c.SimulationCase);
            Assert.Equal(3, simulationCase.SimulationObjects.Count);
        }

        [Fact]
        public void GetHierarchyReturnsDeepestObjectWhenWholePathExists()
        {
            var f1 = new SimulationObject { Name = "F1", ParentFlowsheet = "" };
            var sub = new SimulationObject { Name = "Sub", ParentFlowsheet = "F1" };
            // The empty segment in "F1..Sub" is ignored, so this still resolves to the existing
            // Sub.
            var valve = new SimulationObject { Name = "Valve", ParentFlowsheet = "F1..Sub" };
            var simulationCase = new SimulationCase { SimulationObjects = { f1, sub, valve } };

            simulationCase.FixHierarchyReferences();

            Assert.Same(sub, valve.Parent);
            Assert.Same(sub, simulationCase.GetHierarchy("F1.Sub"));
            // A path made only of empty segments names nothing, so the result is null and no
            // placeholder is added.
            Assert.Null(simulationCase.GetHierarchy("."));
            Assert.Equal(3, simulationCase.SimulationObjects.Count);
        }

        // Variable lookup
        [Fact]
        public void VariableDictionaryKeysByFullNameAndKeepsFirst()
        {
            var first = new VariableDefinition { Name = "Flow" };
            var pump = new SimulationObject { Name = "Pump", ParentFlowsheet = "F1" };
            // The second Flow has the same full name, F1.Pump.Flow, as the first.
            pump.AddVariablesResults(new[] { first, new VariableDefinition { Name = "Flow" }, new VariableDefinition { Name = "Pressure" } });
            var simulationCase = new SimulationCase { SimulationObjects = { pump } };

            // Keys are the variables' full names, asserted in order of addition, and a repeated
            // key keeps the first instance.
            var dictionary = simulationCase.MakeInMemoryVariableDefintionsDictionary();

            Assert.Equal(new[] { "F1.Pump.Flow", "F1.Pump.Pressure" }, dictionary.Keys.ToArray());
            Assert.Same(first, dictionary["F1.Pump.Flow"]);
        }
    }
}

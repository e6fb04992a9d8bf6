using System;
using BelneLia.SimulationService.Entities;

namespace BelneLia.SimulationService.Example
{
    /// <summary>
    /// Does what the service does with a case loaded as a flat list: relinks it, rebuilds the
    /// object tree, merges one more object and prints the result.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var simulationCase = new SimulationCase { CaseName = "Demo" };
            simulationCase.SimulationObjects.Add(new SimulationObject { Name = "F1", Type = "Flowsheet", ParentFlowsheet = "" });
            simulationCase.SimulationObjects.Add(new SimulationObject { Name = "Pump", Type = "Pump", ParentFlowsheet = "F1", VariableDefinitions = { new VariableDefinition { Name = "Flow" } } });
            simulationCase.SimulationObjects.Add(new SimulationObject { Name = "Valve", Type = "Valve", ParentFlowsheet = "F1.Sub", VariableDefinitions = { new VariableDefinition { Name = "Opening" } } });

            simulationCase.AddParentToSimObjects();
            simulationCase.AddParentToVariables();
            simulationCase.FixHierarchyReferences();

            // Same full name as the existing pump, so only its new variable is merged in.
            var pumpResults = new SimulationObject { Name = "Pump", Type = "Pump", ParentFlowsheet = "F1" };
            pumpResults.AddVariableResults(new VariableDefinition { Name = "Pressure" });
            simulationCase.AddSimulationObject(pumpResults);

            foreach (SimulationObject so in simulationCase.SimulationObjects)
            {
                Console.WriteLine($"{so.FullName()} ({so.Type})");
            }
            foreach (string fullName in simulationCase.MakeInMemoryVariableDefintionsDictionary().Keys)
            {
                Console.WriteLine(fullName);
            }
        }
    }
}

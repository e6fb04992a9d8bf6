/*
 * Checks how an object takes in variable definitions: each one is added once per instance, linked
 * back to the object and its id, and given a full name derived from the object's path unless it
 * already has one.
 */
using Xunit;

namespace BelneLia.SimulationService.Entities.Tests
{
    public class SimulationObjectTests
    {
        // Variables of an object
        [Fact]
        public void AddVariableResultsLinksNewDefinitionOnce()
        {
            var pump = new SimulationObject { Name = "Pump", ParentFlowsheet = "F1" };
            var flow = new VariableDefinition { Name = "Flow" };

            Assert.True(pump.AddVariableResults(flow));
            // Adding the same instance again returns false and leaves the list unchanged.
            Assert.False(pump.AddVariableResults(flow));

            Assert.Single(pump.VariableDefinitions);
            Assert.Same(pump, flow.SimulationObject);
            Assert.Equal(pump.SimulationObjectId, flow.SimulationObjectId);
            // Full name is the object's full name, F1.Pump, followed by the variable name.
            Assert.Equal("F1.Pump.Flow", flow.FullName);
        }

        [Fact]
        public void AddVariablesResultsAddsManyAndExplicitFullNameWins()
        {
            var pump = new SimulationObject { Name = "Pump" };
            var named = new VariableDefinition { Name = "Flow", FullName = "Imported.Flow" };

            pump.AddVariablesResults(new[] { named, new VariableDefinition { Name = "Pressure" } });

            Assert.Equal(2, pump.VariableDefinitions.Count);
            // A full name set beforehand is kept instead of being derived from the object.
            Assert.Equal("Imported.Flow", named.FullName);
        }
    }
}

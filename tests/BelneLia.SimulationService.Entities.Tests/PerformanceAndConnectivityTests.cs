/*
 * Checks two entity rules: a performance log copies the id of the analysis it is given and keeps
 * that id after the analysis is cleared, and the connectivity comparer merges links only when both
 * object id and input/output id match.
 */
using System;
using System.Linq;
using Xunit;

namespace BelneLia.SimulationService.Entities.Tests
{
    public class PerformanceAndConnectivityTests
    {
        // Performance samples
        [Fact]
        public void SettingPerformanceAnalysisCopiesItsId()
        {
            var log = new PerformanceLog { PerformanceAnalysis = new PerformanceAnalysis { PerformanceAnalysisId = 7 } };

            Assert.Equal(7, log.PerformanceAnalysisId);

            // Clearing the navigation property does not reset the copied id, as the next assertion
            // shows.
            log.PerformanceAnalysis = null;

            Assert.Null(log.PerformanceAnalysis);
            Assert.Equal(7, log.PerformanceAnalysisId);
        }

        // Connectivity links
        [Fact]
        public void ComparerDropsRepeatedLinks()
        {
            var objectId = Guid.NewGuid();
            var inputOutputId = Guid.NewGuid();
            var links = new[]
            {
                new SimulationObjectsConnectivity { SimulationObjectId = objectId },
                new SimulationObjectsConnectivity { SimulationObjectId = objectId },
                new SimulationObjectsConnectivity { SimulationObjectId = objectId, InputOutputID = inputOutputId },
                new SimulationObjectsConnectivity { SimulationObjectId = objectId, InputOutputID = inputOutputId },
                new SimulationObjectsConnectivity { SimulationObjectId = Guid.NewGuid(), InputOutputID = inputOutputId },
            };

            // Distinct keeps the first link of each equal group in input order: links[1] repeats
            // links[0] with the default input/output id, links[3] repeats links[2], and links[4]
            // stays because only its object id differs.
            var distinct = links.Distinct(new SimulationObjectsConnectivityComparer()).ToArray();

            Assert.Equal(new[] { links[0], links[2], links[4] }, distinct);
        }
    }
}

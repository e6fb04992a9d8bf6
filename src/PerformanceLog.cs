using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    /// <summary>
    /// One sampled counter value, tied to its analysis only by PerformanceAnalysisId.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PerformanceLog
    {
        public int PerformanceLogId { get; set; }
        public float Value { get; set; }
        public string Iso8601Time { get; set; }
        public int PerformanceAnalysisId { get; set; }

        private PerformanceAnalysis _performanceAnalysis;

        /// <summary>
        /// Not mapped, so only the copied id links this row to its analysis in the database.
        /// </summary>
        [NotMapped]
        public virtual PerformanceAnalysis PerformanceAnalysis
        {
            get { return _performanceAnalysis; }
            set
            {
                _performanceAnalysis = value;
                // Copies the id at assignment time; if the analysis gets its id later, this value
                // is not refreshed. Setting null leaves the id as it is.
                if (value != null)
                {
                    PerformanceAnalysisId = value.PerformanceAnalysisId;
                }
            }
        }
    }
}

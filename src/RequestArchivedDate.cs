/*
 * Maps a RequestArchivedDate row that records when a scenario execution request was archived.
 * ArchivedDBIdentifier is nullable, so a row may carry no database identifier.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    [Table("RequestArchivedDate")]
    public class RequestArchivedDate
    {
        public int RequestArchivedDateId { get; set; }
        public Guid ScenarioExecutionRequestId { get; set; }
        public DateTime DateArchived { get; set; }
        public Guid? ArchivedDBIdentifier { get; set; }
    }
}

using LorrovexDocs;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Read-only view of the primary's document commit journal used by the replica catch-up puller
/// to walk committed transactions strictly after a watermark. Polled over the trusted wire.
/// </summary>
public interface IDocumentReplicationCommitReader : IDisposable
{
    /// <summary>
    /// Returns up to <paramref name="maxEntries"/> commit records with
    /// <c>SequenceNumber &gt;= fromSequenceInclusive</c>, in sequence order.
    /// An empty list means the replica has caught up to the primary's current tip.
    /// </summary>
    Task<Result<IReadOnlyList<LorrovexJournalCommitRecord>>> ReadCommitsAsync(
        ulong fromSequenceInclusive,
        int maxEntries,
        CancellationToken cancellationToken = default);
}

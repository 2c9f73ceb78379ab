using LorrovexDocs;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Primary-side source of the document engine's commit-log replication stream. Surfaces the
/// watermark (last committed sequence) and serves committed transactions strictly after a given
/// sequence in journal order, so a catching-up replica can be brought fully up to date in order.
/// </summary>
public interface IDocumentJournalReplicationSource
{
    bool IsStarted { get; }

    /// <summary>
    /// The watermark gives the last committed sequence, which bounds how far a replica can read.
    /// </summary>
    Result<LorrovexJournalReplicationWatermark> GetWatermark();

    /// <summary>
    /// The start sequence is inclusive, so a caller resuming after sequence N should pass N + 1.
    /// </summary>
    Result<IReadOnlyList<LorrovexJournalCommitRecord>> ReadCommits(
        ulong fromSequenceInclusive,
        int maxCommits);
}

/*
 * Reports whether the source is started, the replication watermark, and frame batches read from a
 * given sequence, capped in bytes.
 */
using LorrovexDb;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

public interface IRelationalReplicationSource
{
    bool IsStarted { get; }

    Result<LorrovexReplicationWatermark> GetWatermark();

    Result<LorrovexReplicationFrameBatch> ReadFrames(
        ulong fromSequenceInclusive,
        int maxBatchBytes);
}

using LorrovexDb;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Read-only view of the primary's journal-backed replication stream over the trusted wire.
/// Replication is sealed in the C ABI as a read-from-journal byte stream (it does not call
/// the public RPC method table internally), so the wire surface mirrors the journal: callers
/// page frames in commit (sequence) order using length-prefixed encodings.
/// </summary>
public interface IRelationalReplicationFrameReader : IDisposable
{
    /// <summary>
    /// Returns the next contiguous frame batch starting at or after the given frame sequence.
    /// <paramref name="maxBytes"/> caps the response payload so the transport can chunk safely.
    /// </summary>
    Task<Result<LorrovexReplicationFrameBatch>> ReadFramesAsync(
        ulong fromFrameSequenceInclusive,
        int maxBytes,
        CancellationToken cancellationToken = default);
}

using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Document snapshot epochs over the trusted Lorrovex wire (Document engine).
/// Mirrors the storage-housing <c>IDocumentSnapshotEpochs</c> shape, scoped to read-only
/// document access for the Nexus host. New-document inserts happen in
/// a single atomic wire call through <see cref="IDocumentEngineParityPort"/> (which proxies
/// into the housing's <c>IDocumentInsertPlanner</c>) — there is no compound transaction
/// boundary in v1, because every batched insert in Nexus is independent.
/// </summary>
public interface IDocumentWireEpochs
{
    /// <summary>
    /// Returns two ids, an epoch TxnId and the SnapshotTxnId it reads at. Pass the epoch id to the
    /// other calls here and to ReleaseReadEpoch.
    /// </summary>
    Result<(ulong TxnId, ulong SnapshotTxnId)> BeginReadEpoch();

    Result ReleaseReadEpoch(ulong epochId);

    /// <summary>
    /// A null value inside a successful result stands for a document that is not visible in this
    /// epoch.
    /// </summary>
    Result<ReadOnlyMemory<byte>?> GetDocumentUtf8InEpoch(ulong epochId, string collectionName, string documentId);

    Result<IReadOnlyList<string>> EnumerateDocumentIdsInEpoch(ulong epochId, DocumentWireEnumerateDocumentIdsRequest request);
}

using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Document-engine write batches over the trusted wire. Mirrors the storage-housing
/// <c>IDocumentSnapshotEpochs.WriteBatch*</c> shape, scoped to the Nexus host:
/// the replica-batch validator stages a batch of upserts/deletes via this surface and
/// commits them as a single document transaction (atomic across the batch).
/// </summary>
public interface IDocumentWireWriteBatches
{
    /// <summary>
    /// The returned batch id scopes every staged upsert and delete until it is committed or
    /// aborted.
    /// </summary>
    Result<ulong> BeginWriteBatch();

    Result WriteBatchUpsert(ulong batchId, string collectionName, string documentId, string jsonBody);

    Result WriteBatchDelete(ulong batchId, string collectionName, string documentId);

    /// <summary>
    /// Only committing applies the staged operations, and they land as a single document
    /// transaction.
    /// </summary>
    Task<Result> CommitWriteBatchAsync(ulong batchId, CancellationToken cancellationToken = default);

    Result AbortWriteBatch(ulong batchId);

    /// <summary>
    /// Applies a list of operations without an explicit batch id.
    /// </summary>
    Task<Result> ApplyWriteOperationsAsync(
        IReadOnlyList<DocumentWireWriteOp> operations,
        CancellationToken cancellationToken = default);
}

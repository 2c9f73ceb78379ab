using LorrovexDb;
using LorrovexWire;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Catch-all relational write surface that runs host-side against <see cref="LorrovexLiveDatabase"/>
/// (loaded in-process via the LorrovexDb C ABI from <c>Lorrovex.Nexus.Abstractions.dll</c>).
/// Used by Nexus bootstrap flows that need engine-grade primitives without going through
/// the typed <c>IRelationalTypedRowWireCommands</c> path: query-spec definition upserts
/// that mutate cells in place, bulk filter-driven deletes for invalidation, direct
/// update/read of row cells under index mutation, karaoke payload disk upserts, and the
/// session-replacement transactional helper.
/// </summary>
public interface IRelationalEngineMutations
{
    /// <summary>
    /// Reads the existing row for <paramref name="primaryKey"/> on
    /// <paramref name="logicalTypeName"/>, applies <paramref name="mutations"/> to a copy of
    /// its cell values, and rewrites the row through the relational write path so secondary
    /// indexes are updated correctly. Used by query-spec upsert (Set cross-refs, AppendUtf8
    /// body sources, AddInt32 hit counter) where the caller knows the columns to touch but
    /// not the full row body.
    /// </summary>
    Result ReadModifyWriteRow(
        string logicalTypeName,
        LorrovexCellValue primaryKey,
        IReadOnlyList<RelationalCellMutationSpec> mutations);

    /// <summary>
    /// Forwards to <see cref="LorrovexLiveDatabase.BulkDeleteRowsWhere"/>. Used by query-spec
    /// reverse invalidation to remove <c>QueryCache</c> rows whose
    /// <c>base_timestamp_filter = target</c>.
    /// </summary>
    Result<int> BulkDeleteRowsWhere(LorrovexBulkDeletePredicate predicate);

    /// <summary>
    /// Bootstrap-only fast path: replaces every row's <c>Int32Cell[0]</c> on
    /// <paramref name="logicalTypeName"/> with the corresponding entry in <paramref name="vals"/>
    /// (length must equal the live row count). Skips secondary-index maintenance and RAIDA
    /// stripe parity recompute — the caller guarantees iter-1 timestamps don't participate
    /// in any index. Pre-flight invariant asserts (floor-stripe, seg_id shifted form, pf_seg
    /// cap) run unconditionally. Used by the karaoke per-query timestamp shaping.
    /// </summary>
    Result<int> UpdateInt32ValColumnInPlace(string logicalTypeName, int[] vals);

    /// <summary>
    /// Bootstrap-only fast path: adds <paramref name="delta"/> to every row's
    /// <c>Int32Cell[0]</c> on <paramref name="logicalTypeName"/> in-place, with wrap
    /// arithmetic. Same contract as <see cref="UpdateInt32ValColumnInPlace"/> minus the
    /// per-row array (the caller does not need to read each row's current val to apply
    /// a uniform shift — e.g. iter-2 shifts every row by <c>2 * spanSec</c>). Used by the
    /// karaoke iter-2 timestamp shift in Nexus's benchmark storage provider.
    /// </summary>
    Result<int> AddInt32ValColumnDeltaInPlace(string logicalTypeName, int delta);

    /// <summary>
    /// Transactional helper used by the karaoke telemetry producer: in a single write lock,
    /// reads the chunk-count cell of the existing telemetry-session row at
    /// <paramref name="targetSessionId"/>, fans the linked-list chunk-row delete out across
    /// that many <c>rowsPerSession</c>-sized shards starting at
    /// <paramref name="firstReplacementId"/>, then writes the replacement session row at
    /// <paramref name="targetSessionId"/>. Returns the deleted-row count and the updated
    /// session chunk count. All-or-nothing inside the transaction.
    /// </summary>
    Result<(int deletedRows, int updatedSessionChunkCount)> ReplaceTelemetrySession(
        int targetSessionId,
        int firstReplacementId,
        int rowsPerSession);
}

/*
 * Every read takes the snapshotTxnId returned by BeginReadSnapshot, which ties that read to the
 * snapshot until ReleaseReadSnapshot is called with the same id. Results come back as
 * Result-wrapped row records, counts, long sums, or row batch sequences.
 */
using System.Collections.Immutable;
using LorrovexDb;
using LorrovexWire;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Relational snapshot reads decoded from LorrovexWire <c>SagittaCallResult</c> payloads.
/// Callers obtain a snapshot id with <see cref="BeginReadSnapshot"/>, read within the session,
/// then release it (or let the scope dispose).
/// </summary>
public interface IRelationalWireReadSessions
{
    Result<ulong> BeginReadSnapshot();

    Result ReleaseReadSnapshot(ulong snapshotTxnId);

    Result<ImmutableArray<LorrovexRowRecord>> MaterializeRows(ulong snapshotTxnId, string logicalTypeName);

    Result<LorrovexRowRecord> ReadRowByPrimaryKey(
        ulong snapshotTxnId,
        string logicalTypeName,
        LorrovexCellValue primaryKey);

    Result<ImmutableArray<LorrovexRowRecord>> ReadRowsByPrimaryKey(
        ulong snapshotTxnId,
        string logicalTypeName,
        IReadOnlyList<LorrovexCellValue> primaryKeys);

    /// <summary>
    /// Half-open range: loInclusive 10 with hiExclusive 20 covers primary keys 10 through 19, which
    /// is ten values.
    /// </summary>
    Result<int> CountVisibleInt32PrimaryKeyHalfOpenRange(
        ulong snapshotTxnId,
        string logicalTypeName,
        int loInclusive,
        int hiExclusive);

    /// <summary>
    /// Returns long, so a sum of products of two Int32 columns has room beyond the int range.
    /// </summary>
    Result<long> SumVisibleInt32ColumnProduct(
        ulong snapshotTxnId,
        string logicalTypeName,
        ushort leftFieldOrdinal,
        ushort rightFieldOrdinal);

    /// <summary>
    /// Both filter bounds are inclusive, unlike the half-open count above, so 1 and 3 admit 1, 2
    /// and 3. restrictPartKeyFieldOrdinal is nullable, which lets a caller leave out the part-key
    /// restriction by allowedPartKeys.
    /// </summary>
    Result<long> SumVisibleInt32ColumnWhereInt32InRange(
        ulong snapshotTxnId,
        string logicalTypeName,
        ushort valueFieldOrdinal,
        ushort filterFieldOrdinal,
        int filterMinInclusive,
        int filterMaxInclusive,
        ushort? restrictPartKeyFieldOrdinal,
        IReadOnlySet<int> allowedPartKeys);

    Result<long> SumVisibleInt32DiscountedPriceWhereInt32InRange(
        ulong snapshotTxnId,
        string logicalTypeName,
        ushort priceFieldOrdinal,
        ushort discountFieldOrdinal,
        ushort filterFieldOrdinal,
        int filterMinInclusive,
        int filterMaxInclusive);

    Result<long> GetVisibleRowCountWithSpec(
        ulong snapshotTxnId,
        string logicalTypeName,
        LorrovexRowCountSpec spec);

    /// <summary>
    /// Returns IEnumerable, so batches may be produced lazily as the caller iterates.
    /// </summary>
    Result<IEnumerable<LorrovexRowBatch>> EnumerateRowBatches(
        ulong snapshotTxnId,
        string logicalTypeName,
        LorrovexRowStreamOptions options,
        LorrovexRowFilterSpec? filter);

    Result<IEnumerable<LorrovexRowBatch>> EnumerateRowBatchesWithIndexSeek(
        ulong snapshotTxnId,
        string logicalTypeName,
        LorrovexIndexSeekSpec seek,
        LorrovexRowStreamOptions options);
}

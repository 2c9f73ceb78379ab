using System.Collections.Immutable;
using LorrovexDb;
using LorrovexWire;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Relational typed-row writes exposed to processes that reach the engine through <c>LorrovexWire</c>
/// instead of loading <c>LorrovexDb</c> in-process (defense in depth for untrusted hosts).
/// </summary>
public interface IRelationalTypedRowWireCommands
{
    /// <summary>
    /// Cells are positional and must match the column layout of logicalTypeName.
    /// </summary>
    Result InsertRow(string logicalTypeName, ImmutableArray<LorrovexCellValue> cells);

    Result<int> InsertRows(string logicalTypeName, ImmutableArray<ImmutableArray<LorrovexCellValue>> rows);

    Result DeleteRow(string logicalTypeName, LorrovexCellValue primaryKey);

    /// <summary>
    /// The read takes the write lock, so it sees the latest committed row rather than a snapshot,
    /// and it serialises with writers.
    /// </summary>
    Result<LorrovexRowRecord> ReadRowByPrimaryKeyUnderWriteLock(string logicalTypeName, LorrovexCellValue primaryKey);

    /// <summary>
    /// A variant of UpdateRow for a row made up only of Int32 cells.
    /// </summary>
    Result UpdateInt32Row(string logicalTypeName, ImmutableArray<int> cells);

    Result UpdateRow(string logicalTypeName, ImmutableArray<LorrovexCellValue> cells);

    /// <summary>
    /// The outcome reports what the upsert did, such as whether a row was inserted or updated.
    /// </summary>
    Result<LorrovexUpsertOutcome> UpsertRowByPrimaryKey(string logicalTypeName, ImmutableArray<LorrovexCellValue> cells);
}

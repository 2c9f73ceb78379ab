using LorrovexWire;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>One document row on the wire (UTF-8 JSON payload).</summary>
/// <remarks>
/// <para>
/// <b>JsonUtf8</b> is an optional fast path: when non-empty it is the canonical UTF-8 bytes of the JSON document
/// body (same text as <see cref="JsonBody"/>). Use <see cref="DocumentWireJsonPayload.ResolveBytes"/> or
/// <see cref="ResolveUtf8"/> so hot paths and existing callers stay consistent.
/// </para>
/// </remarks>
public sealed record DocumentWireDocumentEntry(string DocumentId, string JsonBody, ReadOnlyMemory<byte> JsonUtf8 = default)
{
    /// <summary>UTF-8 payload when provided (non-empty); otherwise encodes <see cref="JsonBody"/> with <see cref="System.Text.Encoding.UTF8"/>.</summary>
    public ReadOnlyMemory<byte> ResolveUtf8() =>
        JsonUtf8.Length > 0
            ? JsonUtf8
            : System.Text.Encoding.UTF8.GetBytes(JsonBody ?? string.Empty);
}

/// <summary>
/// Resolves a document's UTF-8 JSON payload: the supplied bytes when non-empty, otherwise the JSON text
/// encoded as UTF-8. <see cref="ResolveBytes"/> always returns its own byte array.
/// </summary>
public static class DocumentWireJsonPayload
{
    public static byte[] ResolveBytes(string jsonBody, ReadOnlySpan<byte> jsonUtf8)
    {
        // An empty span means "not supplied", so an intentionally empty payload falls back to
        // encoding the JSON text instead; callers cannot send zero bytes while also passing a
        // non-empty body.
        if (jsonUtf8.Length > 0)
            return jsonUtf8.ToArray();
        // A null body encodes as an empty array rather than throwing, so a missing payload yields
        // zero bytes.
        return System.Text.Encoding.UTF8.GetBytes(jsonBody ?? string.Empty);
    }

    public static ReadOnlyMemory<byte> ResolveMemory(string jsonBody, ReadOnlyMemory<byte> jsonUtf8)
    {
        // Unlike ResolveBytes this returns the caller's memory itself, so the result shares
        // storage with the input when bytes were supplied.
        if (jsonUtf8.Length > 0)
            return jsonUtf8;
        return System.Text.Encoding.UTF8.GetBytes(jsonBody ?? string.Empty);
    }
}

/// <summary>
/// Relational cell mutation at one ordinal: set a value, append UTF-8 text, or add an Int32.
/// </summary>
public readonly struct RelationalCellMutationSpec
{
    /// <summary>
    /// Each constructor sets Kind and resets the fields the other kinds use, so readers should
    /// branch on Kind rather than test fields for emptiness.
    /// </summary>
    public RelationalCellMutationSpec(uint ordinal, LorrovexCellValue setValue)
    {
        Ordinal = ordinal;
        Kind = RelationalCellMutationKind.Set;
        SetValue = setValue;
        AppendUtf8 = string.Empty;
        AddInt32 = 0;
    }

    public RelationalCellMutationSpec(uint ordinal, string appendUtf8)
    {
        Ordinal = ordinal;
        Kind = RelationalCellMutationKind.AppendUtf8;
        SetValue = default;
        // Null text is normalized to empty, so AppendUtf8 is never null for any kind.
        AppendUtf8 = appendUtf8 ?? string.Empty;
        AddInt32 = 0;
    }

    public RelationalCellMutationSpec(uint ordinal, int addInt32)
    {
        Ordinal = ordinal;
        Kind = RelationalCellMutationKind.AddInt32;
        SetValue = default;
        AppendUtf8 = string.Empty;
        AddInt32 = addInt32;
    }

    public uint Ordinal { get; }
    public RelationalCellMutationKind Kind { get; }
    public LorrovexCellValue SetValue { get; }
    public string AppendUtf8 { get; }
    public int AddInt32 { get; }
}

/// <summary>Kind of a <see cref="DocumentWireWriteOp"/>.</summary>
public enum DocumentWireWriteOpKind : byte
{
    /// <summary>Write <see cref="DocumentWireWriteOp.UpsertUtf8Bytes"/> at
    /// (<see cref="DocumentWireWriteOp.CollectionName"/>, <see cref="DocumentWireWriteOp.DocumentId"/>).
    /// </summary>
    UpsertUtf8 = 1,

    /// <summary>Add <see cref="DocumentWireWriteOp.Delta"/> to the field <see cref="DocumentWireWriteOp.FieldName"/> of
    /// (<see cref="DocumentWireWriteOp.CollectionName"/>, <see cref="DocumentWireWriteOp.DocumentId"/>).
    /// </summary>
    Increment = 2,

    /// <summary>Delete the document at (<see cref="DocumentWireWriteOp.CollectionName"/>,
    /// <see cref="DocumentWireWriteOp.DocumentId"/>).</summary>
    Delete = 3,
}

/// <summary>One write operation on a collection + document pair; fields not used by the
/// <see cref="Kind"/> hold empty values.</summary>
public readonly struct DocumentWireWriteOp
{
    /// <summary>
    /// The bytes are stored as given, not copied; the caller must keep the buffer unchanged until
    /// the operation is consumed.
    /// </summary>
    public static DocumentWireWriteOp ForUpsertUtf8(
        string collectionName, string documentId, ReadOnlyMemory<byte> utf8)
    {
        // Unused fields get empty string and zero so a consumer sees predictable values for every
        // kind.
        return new(DocumentWireWriteOpKind.UpsertUtf8, collectionName, documentId, utf8, fieldName: string.Empty, delta: 0L);
    }

    public static DocumentWireWriteOp ForIncrement(
        string collectionName, string documentId, string fieldName, long delta)
    {
        // FieldName is passed through unchecked; null or empty is not rejected here.
        return new(DocumentWireWriteOpKind.Increment, collectionName, documentId, default, fieldName, delta);
    }

    public static DocumentWireWriteOp ForDelete(string collectionName, string documentId)
    {
        return new(DocumentWireWriteOpKind.Delete, collectionName, documentId, default, fieldName: string.Empty, delta: 0L);
    }

    /// <summary>
    /// Private so only the three factories can build an op, keeping Kind consistent with which
    /// fields are populated. A default(DocumentWireWriteOp) still bypasses this, with Kind 0, which
    /// matches no named kind, and null strings.
    /// </summary>
    private DocumentWireWriteOp(DocumentWireWriteOpKind kind, string collectionName, string documentId,
        ReadOnlyMemory<byte> upsertUtf8, string fieldName, long delta)
    {
        // CollectionName and DocumentId are stored as given, with no null check, for every kind.
        Kind = kind;
        CollectionName = collectionName;
        DocumentId = documentId;
        UpsertUtf8Bytes = upsertUtf8;
        FieldName = fieldName;
        Delta = delta;
    }

    public DocumentWireWriteOpKind Kind { get; }
    public string CollectionName { get; }
    public string DocumentId { get; }
    public ReadOnlyMemory<byte> UpsertUtf8Bytes { get; }
    public string FieldName { get; }
    public long Delta { get; }
}

/// <summary>
/// Client → node request to enumerate the document ids present in one collection, optionally narrowed
/// by a prefix or an id range, with ordering, skip and limit.
/// </summary>
public sealed record DocumentWireEnumerateDocumentIdsRequest(
    string CollectionName,
    string? Prefix = null,
    string? MinInclusive = null,
    string? MaxExclusive = null,
    bool Descending = false,
    int Skip = 0,
    int Limit = 0);

/// <summary>
/// Snapshot of database metadata counters.
/// </summary>
public sealed record DocumentWireDatabaseMetadata(
    ulong StateGeneration,
    uint SchemaVersion,
    bool IsBackupQuiesced,
    long JournalSidecarLengthBytes,
    int JournalSidecarLineCount,
    long PrimaryFileLengthBytes,
    long JournalSidecarLengthBytesOnDisk,
    TimeSpan? LastCommitDuration,
    ulong SnapshotLastCommittedSequence,
    ulong? JournalSidecarLastCommittedSequence,
    ulong LiveLastCommittedSequence,
    IReadOnlyList<TimeSpan> RecentCommitDurations);

/// <summary>
/// Observable surface of a document engine: whether it is started, plus streams of commit,
/// storage compaction and persistence notices.
/// </summary>
public interface IDocumentEngineObservables
{
    bool IsStarted { get; }
    IObservable<LorrovexDocs.LorrovexDocsCommitNotice> CommittedDurableWrites { get; }
    IObservable<LorrovexDocs.LorrovexStorageCompactionNotice> StorageCompactionCompleted { get; }
    IObservable<LorrovexDocs.LorrovexPersistenceNotice> PersistenceNotices { get; }
}

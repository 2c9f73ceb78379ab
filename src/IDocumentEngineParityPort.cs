/*
 * Declares the operations the Nexus host calls on the document engine, with each one addressed by
 * a collection name and, where it touches a single document, by a document id. Every member
 * returns a Robotico Result or Result<T>, so a caller must check the outcome before using any
 * payload. The queries name an indexFieldName, while index creation goes through the separate
 * Register members. QuiesceForBackup and ResumeAfterBackup form a pair around a backup.
 */
using LorrovexDocs;
using Robotico.Result;

namespace Lorrovex.Nexus.Wire.Contracts;

/// <summary>
/// Document-engine operations exposed over the trusted wire to the Nexus host: secondary-index
/// queries, catalog and metadata reads, index registration, maintenance, backup quiesce and
/// single-document writes.
/// </summary>
public interface IDocumentEngineParityPort
{
    Result<int> CountBySecondaryIndex(string collectionName, string indexFieldName, LorrovexIndexedFieldQuery query);

    Result<bool> Exists(string collectionName, string documentId);

    Result<DocumentWireDatabaseMetadata> GetDatabaseMetadata();

    Result<IReadOnlyList<string>> EnumerateCollectionNames();

    Result<IReadOnlyList<string>> EnumerateDocumentIds(DocumentWireEnumerateDocumentIdsRequest request);

    /// <summary>
    /// The bounds are strings, so the range is over document ids; minInclusive and maxExclusive
    /// make it half-open, so adjacent ranges that share a bound never count the same id twice.
    /// </summary>
    Result<int> CountDocumentIdsInKeyRange(string collectionName, string minInclusive, string maxExclusive);

    Result<int> CountBySecondaryIndexAndField(
        string collectionName,
        string indexFieldName,
        LorrovexIndexedFieldQuery indexQuery,
        string filterFieldName,
        LorrovexIndexedFieldQuery filterQuery);

    /// <summary>
    /// Returns long where the counts return int, so a sum of Int64 fields has room beyond the int
    /// range.
    /// </summary>
    Result<long> SumInt64FieldBySecondaryIndex(
        string collectionName,
        string indexFieldName,
        LorrovexIndexedFieldQuery query,
        string sumFieldName);

    /// <summary>
    /// skip and limit page the ordered ids, so skip 20 with limit 10 asks for the third page of
    /// ten; descending reverses the order on orderByFieldName.
    /// </summary>
    Result<IReadOnlyList<string>> FindSecondaryIndexIdsOrderedByInt64Field(
        string collectionName,
        string indexFieldName,
        LorrovexIndexedFieldQuery query,
        string orderByFieldName,
        bool descending,
        int skip,
        int limit);

    Result RegisterTypedInt64Index(string collectionName, string fieldName);

    /// <summary>
    /// eqField and sortField make up the compound key, and sortDescending sets the direction of the
    /// sort part only.
    /// </summary>
    Result RegisterCompoundIndex(string collectionName, string eqField, string sortField, bool sortDescending);

    Result<IReadOnlyList<string>> FindBySecondaryIndex(string collectionName, string indexFieldName, LorrovexIndexedFieldQuery query);

    Result<LorrovexDatabaseCatalogSnapshot> GetCatalogSnapshot();

    /// <summary>
    /// ResumeAfterBackup takes no argument, so it is matched to this call by call order, not by a
    /// token taken from the returned snapshot.
    /// </summary>
    Result<LorrovexDocsBackupQuiesceSnapshot> QuiesceForBackup();

    Result ResumeAfterBackup();

    Result CompactStorage();

    Result<int> VacuumExpiredDocuments();

    /// <summary>
    /// Takes a uint, so a negative schema version cannot be expressed.
    /// </summary>
    Result AdvanceSchemaVersion(uint newVersion);

    Result InsertMany(string collectionName, IReadOnlyList<DocumentWireDocumentEntry> documents);

    Result<IReadOnlyList<LorrovexCollectionUtf8Entry>> GetManyUtf8(string collectionName, IReadOnlyList<string> documentIds);

    /// <summary>
    /// InsertDocument and ReplaceDocument take a caller-chosen documentId and raw UTF-8 bytes,
    /// whereas InsertNew takes a string body and returns the id inside Result&lt;string&gt;.
    /// </summary>
    Result InsertDocument(string collectionName, string documentId, ReadOnlyMemory<byte> utf8Json);

    Result ReplaceDocument(string collectionName, string documentId, ReadOnlyMemory<byte> utf8Json);

    Result DeleteDocumentStrict(string collectionName, string documentId);

    Result<IReadOnlyDictionary<string, long>> ProjectInt64Fields(
        string collectionName,
        string documentId,
        IReadOnlyList<string> fieldNames);

    Result<IReadOnlyDictionary<string, LorrovexProjectedFieldValue>> ProjectFields(
        string collectionName,
        string documentId,
        IReadOnlyList<string> fieldNames);

    Result<string> InsertNew(string collectionName, string jsonBody);

    Result IncrementField(string collectionName, string documentId, string fieldName, long delta);

    /// <summary>
    /// value is bool, so as declared this member sets boolean scalar fields only.
    /// </summary>
    Result SetScalarField(string collectionName, string documentId, string fieldName, bool value);
}

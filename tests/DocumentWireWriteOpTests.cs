/*
 * Checks DocumentWireWriteOp's factories. Each one sets its Kind and only the fields that kind
 * uses, and leaves the rest at an empty string, zero-length bytes or zero. The upsert factory
 * keeps the caller's byte memory rather than copying it.
 */
using Lorrovex.Nexus.Wire.Contracts;

namespace Lorrovex.Nexus.Wire.Contracts.Tests;

/// <summary>DocumentWireWriteOp: its three factories.</summary>
public class DocumentWireWriteOpTests
{
    [Fact]
    public void EachFactory_SetsItsKindAndLeavesTheUnusedFieldsEmpty()
    {
        var upsert = DocumentWireWriteOp.ForUpsertUtf8("docs", "a", new byte[] { 1 });
        var increment = DocumentWireWriteOp.ForIncrement("docs", "b", "hits", 4);
        var delete = DocumentWireWriteOp.ForDelete("docs", "c");

        // Comparing six-field tuples checks every field in one assertion, so the test fails if a
        // factory forgets to leave an unused field empty.
        Assert.Equal((DocumentWireWriteOpKind.UpsertUtf8, "docs", "a", 1, string.Empty, 0L),
            (upsert.Kind, upsert.CollectionName, upsert.DocumentId, upsert.UpsertUtf8Bytes.Length, upsert.FieldName, upsert.Delta));
        Assert.Equal((DocumentWireWriteOpKind.Increment, "docs", "b", 0, "hits", 4L),
            (increment.Kind, increment.CollectionName, increment.DocumentId, increment.UpsertUtf8Bytes.Length, increment.FieldName, increment.Delta));
        Assert.Equal((DocumentWireWriteOpKind.Delete, "docs", "c", 0, string.Empty, 0L),
            (delete.Kind, delete.CollectionName, delete.DocumentId, delete.UpsertUtf8Bytes.Length, delete.FieldName, delete.Delta));
    }

    [Fact]
    public void ForUpsertUtf8_KeepsTheEntrysBytesWithoutCopying()
    {
        var buffer = new byte[] { 1, 2, 3 };
        var entry = new DocumentWireDocumentEntry("a", "{}", buffer);

        var op = DocumentWireWriteOp.ForUpsertUtf8("docs", entry.DocumentId, entry.ResolveUtf8());
        // The change written after the op is built appears in UpsertUtf8Bytes, proving the entry's
        // buffer passes through ResolveUtf8 and the factory shared, not copied.
        buffer[0] = 9;

        Assert.Equal(new byte[] { 9, 2, 3 }, op.UpsertUtf8Bytes.ToArray());
    }
}

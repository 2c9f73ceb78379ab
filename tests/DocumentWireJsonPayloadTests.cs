/*
 * Checks how a JSON body and optional caller-supplied UTF-8 bytes resolve to payload bytes.
 * Non-empty supplied bytes win over the text. ResolveBytes returns a copy, while ResolveMemory and
 * DocumentWireDocumentEntry.ResolveUtf8 hand back the caller's own memory. Empty bytes fall back
 * to the text's UTF-8 encoding, and a null body yields zero bytes.
 */
using System.Text;
using Lorrovex.Nexus.Wire.Contracts;

namespace Lorrovex.Nexus.Wire.Contracts.Tests;

/// <summary>Payload resolution: DocumentWireJsonPayload and DocumentWireDocumentEntry.ResolveUtf8.</summary>
public class DocumentWireJsonPayloadTests
{
    [Fact]
    public void ResolveBytes_SuppliedBytesWinOverTheTextAndAreCopied()
    {
        var supplied = new byte[] { 1, 2, 3 };

        var resolved = DocumentWireJsonPayload.ResolveBytes("{\"n\":1}", supplied);
        // Writing to the source after resolving shows whether the result shares its storage; the
        // result still reading 1 proves it is a copy.
        supplied[0] = 9;

        Assert.Equal(new byte[] { 1, 2, 3 }, resolved);
    }

    [Fact]
    public void ResolveMemoryAndResolveUtf8_HandBackTheCallersMemory()
    {
        var supplied = new byte[] { 1, 2, 3 };

        var memory = DocumentWireJsonPayload.ResolveMemory("{\"n\":1}", supplied);
        var entry = new DocumentWireDocumentEntry("a", "{\"n\":1}", supplied).ResolveUtf8();
        // Here the 9 shows through in both results, so these two paths alias the supplied array.
        supplied[0] = 9;

        Assert.Equal(new byte[] { 9, 2, 3 }, memory.ToArray());
        Assert.Equal(new byte[] { 9, 2, 3 }, entry.ToArray());
    }

    [Fact]
    public void EmptyBytes_FallBackToTheTextsUtf8()
    {
        const string body = "{\"name\":\"Zoë\"}";
        var expected = Encoding.UTF8.GetBytes(body);
        // The ë takes two UTF-8 bytes, so the byte count is one more than the character count,
        // which rules out a result sized by chars.
        Assert.Equal(body.Length + 1, expected.Length);

        Assert.Equal(expected, DocumentWireJsonPayload.ResolveBytes(body, ReadOnlySpan<byte>.Empty));
        Assert.Equal(expected, DocumentWireJsonPayload.ResolveMemory(body, ReadOnlyMemory<byte>.Empty).ToArray());
        Assert.Equal(expected, new DocumentWireDocumentEntry("a", body).ResolveUtf8().ToArray());
    }

    [Fact]
    public void NullBody_GivesZeroBytes()
    {
        Assert.Empty(DocumentWireJsonPayload.ResolveBytes(null!, default));
        Assert.Equal(0, DocumentWireJsonPayload.ResolveMemory(null!, default).Length);
        Assert.Equal(0, new DocumentWireDocumentEntry("a", null!).ResolveUtf8().Length);
    }
}

/*
 * Checks that each RelationalCellMutationSpec constructor, chosen by the type of its second
 * argument, sets Ordinal and Kind and leaves the other kinds' AppendUtf8 and AddInt32 at an empty
 * string and zero, and that null append text becomes empty.
 */
using Lorrovex.Nexus.Wire.Contracts;
using LorrovexWire;

namespace Lorrovex.Nexus.Wire.Contracts.Tests;

/// <summary>RelationalCellMutationSpec: one constructor per mutation kind.</summary>
public class RelationalCellMutationSpecTests
{
    [Fact]
    public void EachConstructor_SetsItsKindAndResetsTheOtherKindsFields()
    {
        var set = new RelationalCellMutationSpec(1, new LorrovexCellValue());
        var append = new RelationalCellMutationSpec(2, "tail");
        // -5 is an int, so overload resolution picks the AddInt32 constructor, and the assertion
        // below checks that the negative value is kept.
        var add = new RelationalCellMutationSpec(3, -5);

        Assert.Equal((1u, RelationalCellMutationKind.Set, string.Empty, 0), (set.Ordinal, set.Kind, set.AppendUtf8, set.AddInt32));
        Assert.Equal((2u, RelationalCellMutationKind.AppendUtf8, "tail", 0), (append.Ordinal, append.Kind, append.AppendUtf8, append.AddInt32));
        Assert.Equal((3u, RelationalCellMutationKind.AddInt32, string.Empty, -5), (add.Ordinal, add.Kind, add.AppendUtf8, add.AddInt32));
    }

    [Fact]
    public void NullAppendText_BecomesEmpty()
    {
        // The null-forgiving operator lets null reach the string constructor, which still gives
        // the AppendUtf8 kind.
        var spec = new RelationalCellMutationSpec(1, null!);

        Assert.Equal(RelationalCellMutationKind.AppendUtf8, spec.Kind);
        Assert.Equal(string.Empty, spec.AppendUtf8);
    }
}

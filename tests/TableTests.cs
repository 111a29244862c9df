/*
 * Checks that Table keeps its list and dictionary in step through adds, lookups and both kinds of
 * remove, and what a repeated key leaves behind.
 */
using Xunit;

public class TableTests
{
    [Fact]
    public void AddFindAndBothRemovesKeepListAndDictionaryTogether()
    {
        var table = new Table<int, string>();
        table.Add(1, "a");
        table.Add(2, "b");
        table.Add(3, "a");
        Assert.Equal("b", table.Find(2));
        Assert.Null(table.Find(9));

        table.Remove(2, "b");
        Assert.Equal(new[] { "a", "a" }, table.GetList());
        Assert.False(table.GetDictionary().ContainsKey(2));

        table.Remove(3);
        Assert.Equal(1, table.GetCount());
        Assert.Single(table.GetDictionary());
        table.Remove(7);
        Assert.Equal(1, table.GetCount());
    }

    [Fact]
    public void DuplicateKeyThrowsAfterTheListTookTheItem()
    {
        var table = new Table<int, string>();
        table.Add(1, "a");
        Assert.Throws<System.ArgumentException>(() => table.Add(1, "b"));
        // A count of 2 asserts that the second value stays in the list even though the repeated
        // key was refused.
        Assert.Equal(2, table.GetCount());
    }
}

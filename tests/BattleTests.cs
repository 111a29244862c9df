using System.Reflection;
using Defines;
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void PathFinderFastGoesTheShortestWayRoundAWall()
    {
        // 5x5 grid, a wall at x = 2 for y = 0..3: the only gap is at y = 4.
        var grid = new byte[5, 5];
        for (int x = 0; x < 5; x++)
            for (int y = 0; y < 5; y++)
                grid[x, y] = (byte)(x == 2 && y < 4 ? 0 : 1);
        var finder = new PathFinderFast(grid) { Diagonals = false, HeuristicEstimate = 1, SearchLimit = 100 };

        var path = finder.FindPath(new Point(0, 0), new Point(4, 0));

        // Down 4, across 4, up 4: 12 steps, 13 cells, listed from the end back to the start.
        Assert.Equal(13, path.Count);
        Assert.Equal((4, 0), (path[0].X, path[0].Y));
        Assert.Equal((0, 0), (path[12].X, path[12].Y));
        Assert.DoesNotContain(path, n => grid[n.X, n.Y] == 0);
        Assert.Contains(path, n => n.X == 2 && n.Y == 4);

        grid[2, 4] = 0;
        Assert.Empty(finder.FindPath(new Point(0, 0), new Point(4, 0)));
    }

    [Fact]
    public void HpBuffsRespectTheCapAndCurrentHpFollowsTheMaximum()
    {
        var hp = new Capa_HP();
        hp.Init(1000, 1200);
        hp.AddCurHP(-500);

        hp.Add(TankCapability.eValueType.Percentage, 30);           // 1300, capped to 1200
        Assert.Equal(1200, hp.GetMaxHP());
        hp.Add(TankCapability.eValueType.Value, 100, true);         // uncapped: past the cap
        Assert.Equal(1300, hp.GetMaxHP());
        Assert.Equal(500, hp.GetCurHP());

        hp.Add(TankCapability.eValueType.Percentage, -30);          // the buff ends
        hp.Add(TankCapability.eValueType.Value, -700, true);        // a debuff below current HP
        Assert.Equal(400, hp.GetMaxHP());
        Assert.Equal(400, hp.GetCurHP());
        Assert.Equal(1f, hp.GetRate());
    }

    // ReBuildCapa builds the capabilities from the parts with their limits, drops what was added
    // since, and keeps the damage taken unless asked to fill the HP (a revival does).
    [Fact]
    public void ReBuildCapaTakesThePartsWithTheirLimitsAndKeepsTheDamageUnlessFilling()
    {
        GameObject go = new GameObject("tank");
        try
        {
            Tank tank = go.AddComponent<Tank>();
            var perk = new SkillPerk();
            perk.InitSkillPerk(tank, null);
            typeof(Tank).GetField("_skillPerk", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tank, perk);
            tank._stWeaponData = new TankWeaponData.Param { iAttackMin = 100, iAttackMax = 150, iAttackLimit = 140, iRangeMin = 5, iRangeMax = 60, iRangeLimit = 80, iWeight = 10 };
            tank._stTopData = new TankTopData.Param { iHealth = 1000, iHealthLimit = 1200, iSearch = 90, iSearchLimit = 100, iWeight = 20 };
            tank._stLegData = new TankLegData.Param { iSpeed = 12, iSpeedLimit = 20, iWeightCapacity = 50, iWeight = 5 };

            tank.ReBuildCapa(false);                                    // the first build fills the HP
            Assert.Equal(100, tank._attack.Get());
            Assert.Equal(140, tank._attack.GetMax());                   // 150 capped by the weapon's limit
            Assert.Equal(60f, tank._attackRange.GetRangeMax());
            Assert.Equal(90f, tank._searchRange.GetRange());
            Assert.Equal(12f, tank._speed.Get());
            Assert.Equal(35, tank._weight.GetWeight());
            Assert.Equal(50, tank._weight.GetCapacity());
            Assert.Equal(1000, tank._HP.GetCurHP());

            tank._HP.AddCurHP(-400);
            tank._speed.Add(TankCapability.eValueType.Value, 5);
            tank.ReBuildCapa(false);
            Assert.Equal(12f, tank._speed.Get());
            Assert.Equal(600, tank._HP.GetCurHP());

            tank.ReBuildCapa(true);
            Assert.Equal(1000, tank._HP.GetCurHP());
        }
        finally
        {
            Object.DestroyImmediate(go);
        }
    }
}

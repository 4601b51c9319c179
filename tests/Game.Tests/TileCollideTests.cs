/*
 * Checks that TileCollideManager lays the items it was given side by side within its rectangle,
 * hides the ones that find no room, and shows them again once they are removed. Tile builds a 6x2
 * tile and items standing on its centre, then exposes them to Lua as tile and i0, i1 and so on.
 * The tests drive the manager only through Lua calls and check the transforms and active flags
 * afterwards. Layout happens only inside SetScale, so every scenario ends with a SetScale call
 * before anything is asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TileCollideTests : GameTest
    {
        TileCollideManager tile;
        TileCollideItem[] items;

        // A 6x2 tile at (10, 0, 20); items 1.5x1 standing at its centre, the last one 7x1.
        void Tile(int count)
        {
            tile = Add<TileCollideManager>("tile");
            tile.transform.position = new Vector3(10, 0, 20);
            tile.m_size = new Vector2(6, 2);
            items = new TileCollideItem[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = Add<TileCollideItem>("item" + i);
                items[i].m_size = i == count - 1 ? new Vector2(7, 1) : new Vector2(1.5f, 1);
                items[i].transform.position = new Vector3(10, 1, 20);
            }
            Lua(Lua_TileCollideManager.reg, Lua_TileCollideItem.reg);
            Set("tile", tile);
            for (int i = 0; i < count; i++) Set("i" + i, items[i]);
        }

        /// <summary>
        /// Returns an item's scaled footprint relative to the tile's origin, with the world z axis
        /// carried as the Rect's y.
        /// </summary>
        Rect Box(TileCollideItem item, float scale)
        {
            var p = item.transform.position - tile.transform.position;
            var size = item.m_size * scale;
            return new Rect(p.x - size.x / 2, p.z - size.y / 2, size.x, size.y);
        }

        /// <summary>
        /// One character per item in creation order, 1 where its GameObject is active.
        /// </summary>
        string Shown() => string.Concat(items.Select(i => i.gameObject.activeSelf ? "1" : "0"));

        /// <summary>
        /// Each shown box must lie inside the tile rectangle around m_center, with a 1e-4
        /// tolerance. Shrunk by 1e-3 on every side, a box must overlap only itself, so boxes may
        /// touch but never overlap.
        /// </summary>
        void AssertApartAndInside(float scale)
        {
            var boxes = items.Where(i => i.gameObject.activeSelf).Select(i => Box(i, scale)).ToList();
            var r = new Rect(tile.m_center - tile.m_size / 2, tile.m_size);
            foreach (var b in boxes)
            {
                Assert.True(b.xMin >= r.xMin - 1e-4f && b.xMax <= r.xMax + 1e-4f && b.yMin >= r.yMin - 1e-4f && b.yMax <= r.yMax + 1e-4f, b.ToString());
                Assert.Single(boxes, o => o.Overlaps(new Rect(b.x + 1e-3f, b.y + 1e-3f, b.width - 2e-3f, b.height - 2e-3f)));
            }
        }

        [Fact]
        public void ItemsAreLaidOutApartInsideTheTileAndTheOnesThatDoNotFitAreHidden()
        {
            Tile(5);
            Run("for _, i in ipairs({i0, i1, i2, i3, i4}) do tile:Add(i) end tile:SetScale(1, false)");
            Assert.Equal("11100", Shown());
            Assert.Equal(new Vector3(10, 1, 20), items[0].transform.position);
            // The second item sits directly beside the first: half widths 0.75 + 0.75 = 1.5 along
            // x.
            Assert.Equal(1.5f, items[1].transform.position.x - 10, 4);
            AssertApartAndInside(1);
            Run("tile:SetScale(0.5, false)");
            Assert.Equal("11110", Shown());
            AssertApartAndInside(0.5f);
        }

        [Fact]
        public void LayoutIsRedoneOnlyWhenTheScaleChangesOrIsForcedOrForgottenAndShiftLiftsTheItems()
        {
            Tile(3);
            Run("tile:Add(i0) tile:Add(i1) tile:SetScale(1, false)");
            var placed = items[1].transform.position;
            // Each case moves item 1 away and then runs the call. The item only moves back if that
            // call redid the layout.
            foreach (var (code, redone) in new[] { ("tile:SetScale(1, false)", false), ("tile:SetScale(1, true)", true),
                ("tile:ResetScale() tile:SetScale(1, false)", true), ("tile:SetScale(0.5, false)", true) })
            {
                items[1].transform.position = new Vector3(0, 1, 0);
                Run(code);
                Assert.Equal(redone, items[1].transform.position != new Vector3(0, 1, 0));
            }
            Run("tile:SetScale(1, false) tile:ShiftPos(0.5) tile:SetScale(1, true)");
            Assert.Equal(placed + new Vector3(0, 0.5f, 0), items[1].transform.position);
            // Item 2 was never added, so neither the layout nor the shift touches it.
            Assert.Equal(1, items[2].transform.position.y);
        }

        [Fact]
        public void RemovingFreesRoomAtTheNextLayoutAndShowsTheRemovedItems()
        {
            Tile(5);
            Run("for _, i in ipairs({i0, i1, i2, i3, i4}) do tile:Add(i) end tile:SetScale(1, false) tile:Remove(i1)");
            var freed = items[1].transform.position;
            Run("tile:SetScale(1, false)");
            Assert.Equal("11110", Shown());
            // The freed spot goes to the next item in line, which makes room for item 3 as well.
            // The removed item 1 stays shown.
            Assert.Equal(freed, items[2].transform.position);
            Run("tile:RemoveAll() tile:SetScale(3, false)");
            // After RemoveAll no item is managed, so all are shown and item 2 keeps its last
            // placed position.
            Assert.Equal("11111", Shown());
            Assert.Equal(freed, items[2].transform.position);
        }

        [Fact]
        public void SizeAndCentreSetFromLuaHoldTheItemsAndAreDrawn()
        {
            Tile(2);
            var r = (SLua.LuaTable)Run(@"tile:Add(i0) tile:SetScale(1, false)
                tile.m_center = {x = 2, y = 1} tile:SetSize({x = 2, y = 2}) tile:SetScale(1, false)
                tile:OnDrawGizmos() tile:OnDrawGizmosSelected()
                return {tile.m_center.x, tile.m_size.y}");
            Assert.Equal(new object[] { 2.0, 2.0 }, new[] { r[1], r[2] });
            // With the centre moved to (12, 21) and a 2x2 size, the area spans x 11–13 and z
            // 20–22. The item's 1.5x1 box at x 11–12.5, z 20–21 sits in its lower corner.
            Assert.Equal(new Vector3(11.75f, 1, 20.5f), items[0].transform.position);
            // Both gizmo calls draw the same flat box at the tile's world centre, green and then
            // yellow.
            Assert.Equal(new[] { ("WireCube", new Vector3(12, 0, 21), new Vector3(2, 0, 2), Color.green), ("WireCube", new Vector3(12, 0, 21), new Vector3(2, 0, 2), Color.yellow) }, Gizmos.drawn);
        }
    }
}

/*
 * Exercises the tree control through a subclass that fills in two parent rows with children,
 * records each node raised by temOnClick and sends clicks straight to OnMouseClick. Clicking a row
 * toggles its children and raises temOnClick with that node. Hit testing uses the row rectangles
 * laid out by the last paint. The tests therefore paint between clicks and check that stale
 * rectangles of hidden children never fire.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SkinControl.SkinControl.SkinControls.SkinTreeView;
using Xunit;

namespace SkinControl.Tests
{
    public class SkinTreeViewTests
    {
        private class TestTree : SkinTreeView
        {
            public readonly List<string> Clicked = new List<string>();

            public TestTree()
            {
                Size = new Size(200, 300);
                TextFont = new Font(FontFamily.GenericSansSerif, 10);
                SecTextFont = new Font(FontFamily.GenericSansSerif, 9);
                TextColor = Color.Black;
                TextHotColor = Color.Red;
                LineColor = Color.Gray;
                Nodes = new List<SkinTreeNode> { Node("A", "a1", "a2"), Node("B", "b1") };
                // The sender is the clicked node, so its Text records the order of clicks.
                temOnClick += delegate(object sender, EventArgs e) { Clicked.Add(((SkinTreeNode)sender).Text); };
                Painting.Draw(this).Dispose(); // lays out the rows: A at 0..32, B at 32..64
            }

            /// <summary>
            /// Calls the protected handler directly with no window message, so row rectangles come
            /// only from earlier paints.
            /// </summary>
            public void UserClick(int x, int y) { OnMouseClick(Painting.Left(x, y)); }

            private static SkinTreeNode Node(string text, params string[] children)
            {
                SkinTreeNode node = new SkinTreeNode { Text = text };
                foreach (string child in children)
                {
                    node.Children.Add(new SkinTreeNode { Text = child, Father = node });
                }
                return node;
            }
        }

        [Fact]
        public void ClickExpandsARowAndRaisesTemOnClickWithTheClickedNode()
        {
            TestTree tree = new TestTree();
            int clicks = 0;
            tree.MouseClick += delegate { clicks++; };
            Assert.Equal(0xC0D0FF, Painting.Rgb(tree, 150, 2)); // plain parent row
            tree.UserClick(150, 10);
            Assert.True(tree.Nodes[0].isShowChildren);
            // Expanded: A 0..32 (hot), a line, a1 33..57, a2 57..81, a line, B 82..114.
            using (Bitmap bitmap = Painting.Draw(tree))
            {
                // Row A, the one last clicked, paints in 0xFFC080. y 60 lies in child a2 with the
                // child color 0xE0E0E0, and y 84 lies in the moved row B.
                Assert.Equal(0xFFC080, bitmap.GetPixel(150, 2).ToArgb() & 0xFFFFFF);
                Assert.Equal(0xE0E0E0, bitmap.GetPixel(150, 60).ToArgb() & 0xFFFFFF);
                Assert.Equal(0xC0D0FF, bitmap.GetPixel(150, 84).ToArgb() & 0xFFFFFF);
            }
            // Clicks at y 60 and y 90 land in a2 (57..81) and B (82..114) as laid out by the paint
            // above.
            tree.UserClick(150, 60);
            tree.UserClick(150, 90);
            Assert.Equal(new[] { "A", "a2", "B" }, tree.Clicked);
            // MouseClick handlers still run once per click, alongside temOnClick.
            Assert.Equal(3, clicks);
        }

        [Fact]
        public void ChildrenOfACollapsedRowDoNotFire()
        {
            TestTree tree = new TestTree();
            tree.UserClick(150, 10);
            Painting.Draw(tree).Dispose();
            tree.UserClick(150, 10); // collapses A; a1 keeps its old rectangle at 33..57
            // There has been no paint since the collapse, so B still holds 82..114 and a1 its
            // stale 33..57. y 40 hits only a1, which must stay silent because A is collapsed.
            tree.UserClick(150, 40);
            Assert.Equal(new[] { "A", "A" }, tree.Clicked);

            // B expanded and collapsed again leaves b1 at 65..89; with A expanded, B moves to
            // 82..114, and the click that expands B must not hit b1.
            tree.Clicked.Clear();
            Painting.Draw(tree).Dispose();
            // With A collapsed, B sits at 32..64, so y 40 expands B and the next paint puts b1 at
            // 65..89; the second click at y 40 collapses it.
            tree.UserClick(150, 40);
            Painting.Draw(tree).Dispose();
            tree.UserClick(150, 40);
            Painting.Draw(tree).Dispose();
            tree.UserClick(150, 10);
            Painting.Draw(tree).Dispose();
            // y 86 lies both in B at 82..114 and in b1's stale 65..89, and only B may fire.
            tree.UserClick(150, 86);
            Assert.Equal(new[] { "B", "B", "A", "B" }, tree.Clicked);
        }

        [Fact]
        public void RowsPaintInTheControlsFontUntilTextFontIsSet()
        {
            SkinTreeNode node = new SkinTreeNode { Text = "A", isShowChildren = true };
            node.Children.Add(new SkinTreeNode { Text = "a1", Father = node });
            // Neither TextFont nor SecTextFont is set here, unlike in TestTree, yet painting must
            // still lay out the rows.
            SkinTreeView tree = new SkinTreeView { Size = new Size(200, 100), Nodes = new List<SkinTreeNode> { node } };
            Painting.Draw(tree).Dispose();
            // The child row gets the same band as in TestTree: a 32-pixel parent row, a 1-pixel
            // line, then 24 pixels, spanning the full 200-pixel width.
            Assert.Equal(new Rectangle(0, 33, 200, 24), node.Children[0].Rectang);
        }
    }
}

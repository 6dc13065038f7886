/*
 * Checks that a RadTreeView gets the app's CustomTreeViewRenderer with a LinearLayoutManager. Each
 * row must be sized from its Forms cell at density 2. A row must ask for a new layout when its
 * content changes, until the row is disposed.
 */
using AndroidX.RecyclerView.Widget;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.TreeView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Lanlatix.Droid.Tests
{
	public class TreeViewTests
	{
		[Fact]
		public void RowsAreSizedFromTheirFormsContent()
		{
			// Density is process-wide and left at 2. Forms units double into pixels: a 44-unit
			// cell height is 88 pixels, and the 300-pixel list is 150 units wide.
			ContextExtensions.Density = 2;
			var renderer = Assert.IsType<CustomTreeViewRenderer>(Platform.CreateRendererWithContext(new RadTreeView(), Host.Activity));
			var list = renderer.Control;
			Assert.IsType<LinearLayoutManager>(list.GetLayoutManager());
			list.Layout(0, 0, 300, 1000);

			var fixedRow = list.ShowRow(new TreeViewTemplateCell { Height = 44, View = new BoxView() });
			Assert.Equal((300, 88), (fixedRow.MeasuredWidth, fixedRow.MeasuredHeight));

			var content = new BoxView { HeightRequest = 30 };
			var cell = new TreeViewTemplateCell { View = content };
			var row = list.ShowRow(cell);
			Assert.Equal((300, 60), (row.MeasuredWidth, row.MeasuredHeight));
			Assert.Equal(new Rectangle(0, 0, 150, 30), content.Bounds);

			content.HeightRequest = 40;
			Assert.True(row.IsLayoutRequested);
			row.Layout(0, 0, 300, 80);
			content.Margin = new Thickness(2);
			Assert.True(row.IsLayoutRequested);
			row.Layout(0, 0, 300, 80);
			content.VerticalOptions = LayoutOptions.End;
			// A change of vertical options is expected not to request a layout.
			Assert.False(row.IsLayoutRequested);

			// After Dispose the cell loses its View, and content changes no longer reach the row.
			row.Dispose();
			Assert.Null(cell.View);
			content.HeightRequest = 50;
			Assert.False(row.IsLayoutRequested);
		}
	}
}

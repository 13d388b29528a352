/*
 * A two-column table window whose cells show int arrays registered per column by reference; each
 * draw copies their current values into the cells, so changing an array shows on the next draw.
 */
namespace jp.sytelio.free.tugame {
public
class TUStatusWindow:TUTableWindow
{
	private
	int[][] m_nj;
	public
	TUStatusWindow(int column,int row,float x,float y,float width,float height,int argb,float margin,float border_stroke,float border_margin,int border_argb):base(column,row,x,y,width,height,argb)
	{
setBorder(border_stroke,border_margin,border_argb);
setMargin(margin);
// Column 0 is left-aligned and column 1 right-aligned in its cells, both vertically centered.
setAlignColumn(0,0,0.5f);
setAlignColumn(1, 1, 0.5f);
m_nj=new int[column][];
	}
	public
	void setColumnRef(int x,int[] na)
	{
m_nj[x]=na;
	}
	override public
	void draw()
	{
setColumn(m_nj);
base.draw();
}
}
}

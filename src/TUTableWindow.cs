/*
 * Lays out a window's inner area as a grid of equal cells, stored row by row at index y*column+x,
 * each holding one drawable with its own alignment. draw places each cell's item at the cell
 * origin plus its alignment fraction of the cell size, and anchors the item at the same fraction
 * of its own size. Empty cells hold null and draw nothing.
 */
using System;
namespace jp.sytelio.free.tugame {
public
class TUTableWindow:TUWindow
{
	private
	int m_column;
	protected
	int m_row;
	protected
	TU2DDraw[] m_draw;
	protected
	float[] m_faAlignX;
	protected
	float[] m_faAlignY;
	protected byte m_bZenkaku;
	public
	TUTableWindow(int column,int row,float x,float y,float width,float height,int argb):base(x,y,width,height,argb)
	{
init(column,row);
	}
	public
	TUTableWindow(int column,int row)
	{
init(column,row);
	}
	override public
	void draw(float x,float y)
	{
base.draw(x,y);
{var j=0;
for(
;j<m_row;
j++){
{var i=0;
for(
;i<m_column;
i++){
 draw(m_draw[getIndex(i,j)],x+getAX(i, j), y+getAY(i, j), getAlignX(i, j), getAlignY(i, j));
} }
} }
	}
	override public
	void draw()
	{
draw(0,0);
	}
	public
	int getIndex(int x,int y)
	{
var i=y*m_column+x;
return i;
	}
	public
	float getAlignX(int x,int y)
	{
var f=m_faAlignX[getIndex(x, y)];
return f;
	}
	public
	float getAlignY(int x,int y)
	{
var f=m_faAlignY[getIndex(x, y)];
return f;
	}
	public
	float getAX(int x,int y)
	{
var f=getX(x);
var ax=getAlignX(x, y);
if((ax!=0)){
// E.g. inner width 300, 3 columns, cell 1, ax 0.5: 100 + 100*0.5 = 150, and the item is then
// centered on 150.
f=f+getWidth(x)*ax;
}
return f;
	}
	public
	float getAY(int x,int y)
	{
var f=getY(y);
var ay=getAlignY(x, y);
if((ay!=0)){
f=f+getHeight(y)*ay;
}
return f;
	}
	public
	float getWidth(int x)
	{
// Sizes come from TUWindow's getWidth and getHeight, so the margin is already taken off.
var f=getWidth()/m_column;
return f;
	}
	public
	float getHeight(int y)
	{
var f=getHeight()/m_row;
return f;
	}
	public
	float getX(int x)
	{
var f=getWidth()*x/(float)m_column;
return f;
	}
	public
	float getY(int y)
	{
var f=getHeight()*y/(float)m_row;
return f;
	}
	public
	void set(int x,int y,IConvertible n)
	{
set(getIndex(x,y),new TU2DNumber(n,m_bZenkaku,m_tuf));
	}
	public
	void set(int x,int y,string s)
	{
set(getIndex(x,y),new TU2DString(s));
	}
	public
	void set(int x,int y,TU2DDraw d)
	{
set(getIndex(x,y),d);
}
	public
	void set(int idx,TU2DDraw d)
	{
// Indexes outside the grid are ignored, so column arrays longer than the row count are cut off.
if(((idx>=0)&&(idx<m_draw.Length))){
m_draw[idx]=d;
}
}
	public
	void set(string[] sa)
	{
{var i=0;
for(
;i<sa.Length&&i<m_draw.Length;
i++){
set(i,new TU2DString(sa[i]));
} }
}
	public
	void setAlign(int x,int y,float ax,float ay)
	{
int i=getIndex(x,y);
setAlign(i,ax,ay);
	}
	public
	void setAlign(int idx,float ax,float ay)
	{
m_faAlignX[idx]=ax;
m_faAlignY[idx]=ay;
}
	public
	void setAlign(float ax,float ay)
	{
{var i=0;
for(
;i<m_column;
i++){
setAlignColumn(i,ax,ay);
} }
}
	public
	void setAlignColumn(int x,float ax,float ay)
	{
{var i=0;
for(
;i<m_row;
i++){
setAlign(x,i,ax,ay);
} }
}
	public
	void setColumn(int x,int[] na)
	{
// A null column is skipped, leaving those cells as they were.
if((na==null)){
}
else{
{var i=0;
for(
;i<na.Length;
i++){
set(x,i,(IConvertible)na[i]);
} }
}
}
	public
	void setColumn(int x,IConvertible[] na)
	{
if((na==null)){
}
else{
{var i=0;
for(
;i<na.Length;
i++){
set(x,i,na[i]);
} }
}
}
	public
	void setColumn(int x,string[] sa)
	{
{var i=0;
for(
;i<sa.Length;
i++){
set(x,i,sa[i]);
} }
}
	public
	void setColumn(int x,TU2DDraw[] da)
	{
{var i=0;
for(
;i<da.Length;
i++){
set(x,i,da[i]);
} }
}
	public
	void setColumn(int[][] nj)
	{
{var i=0;
for(
;i<nj.Length;
i++){
setColumn(i,nj[i]);
} }
}
	public
	void setZenkaku(byte b)
	{
m_bZenkaku=b;
	}
	public
	void init(int column,int row)
	{
m_column=column;
m_row=row;
var i=column*row;
m_draw=new TU2DDraw[i];
m_faAlignX=new float[i];
m_faAlignY=new float[i];
	}
}
}

/*
 * Holds the panel's drawing state (one color, one font and a text cursor) and draws strings and
 * TU2DDraw items with it, passing key events on to the game object. After each string or sized
 * item the cursor moves just below it, so the overloads without a position stack items downward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace jp.sytelio.free.tugame {
public
class TUPanel:TUPanelOGL
{
	public
	static TUPanel s_o;
	public
	TUFont m_tuf;
	public
	uint m_uiARGB;
	public
	float m_x;
	public
	float m_y;
	public
	TUPanel(TUPanelListener tupl,int width,int height):base(tupl,width,height)
	{
if(s_o==null){
// The first panel built stays in s_o even when more are created.
s_o=this;
}
m_tuf=TUFont.s_o;
m_uiARGB=0xffffffff;
	}
	public
	TUPanel(TUPanelListener tupl):base(tupl)
	{
if(s_o==null){
s_o=this;
}
m_tuf=TUFont.s_o;
m_uiARGB=0xffffffff;
	}
	override public
	void wmKeyDown(Keys code)
	{
TUGameWF.s_o.wmKeyDown(code);
	}
	override public
	void wmKeyUp(Keys code)
	{
TUGameWF.s_o.wmKeyUp(code);
	}
	public
	void draw(TUImage tui,float x,float y)
	{
tui.draw(x,y);
	}
	public
	float draw(char c,float x,float y)
	{
// The returned width is added to x by the char[] overload to place the next character.
return getFont().draw(c,x,y,m_uiARGB);
	}
	public
	void draw(char[] ca,float x,float y)
	{
{var i=0;
for(
;i<ca.Length;
i++){
x+=draw(ca[i],x,y);
} }
	}
	public
	Byte draw(string s,float x,float y)
	{
byte b;
// A null string draws nothing and leaves the cursor where it was.
if((s==null)){
b=0;
}
else{
draw(s.ToCharArray(),x,y);
m_x=x;
m_y=y+getFontSize();
b=1;
}
return b;
	}
	public
	Byte draw(TU2DDraw d,float x,float y,float ax,float ay)
	{
TU2DSize tu2ds=null;
// Measured in the panel font that draw(d, x, y) draws it in.
TUFont.setFont(getFont());
tu2ds=d as TU2DSize;
if(tu2ds!=null){
// ax and ay are fractions of the item's size to shift back by: width 40, ax 0.5 and x 100 draw
// from x 80, centering it on 100. Items without a size are drawn at x, y as given.
x-=tu2ds.getWidth()*ax;
y-=tu2ds.getHeight()*ay;
}
var b=draw(d,x,y);
return b;
	}
	public
	Byte draw(TU2DDraw d,float x,float y)
	{
TU2DSize tu2ds=null;
byte b;
if((d==null)){
b=0;
}
else{
TUFont.setFont(getFont());
d.draw(x,y);
tu2ds=d as TU2DSize;
if(tu2ds!=null){
m_x=x;
m_y=y+tu2ds.getHeight();
}
b=1;
}
return b;
	}
	public
	Byte draw(string s)
	{
var b=draw(s,m_x,m_y);
return b;
	}
	public
	Byte draw(TU2DDraw d)
	{
var b=draw(d,m_x,m_y);
return b;
	}
	public
	void fillRect(float x,float y,float width,float height)
	{
TUGraphicsOGL.setColor(m_uiARGB);
TUGraphicsOGL.fillRect(x,y,width,height);
	}
	public
	TUFont getFont()
	{
TUFont tuf;
// Falls back to the shared font when none is set.
if((m_tuf==null)){
tuf=TUFont.getTUFont();
}
else{
tuf=m_tuf;
}
return tuf;
	}
	public
	float getFontSize()
	{
var f=getFont().getSize();
return f;
	}
	public
	void setColor(uint argb)
	{
TUGraphicsOGL.setColor(argb);
m_uiARGB=argb;
	}
	public
	void set(TUFont tuf)
	{
m_tuf=tuf;
	}
	public
	void setFont(float size)
	{
m_tuf=TUFont.getTUFont(size);
	}
	public
	void setStartLocation(int x,int y)
	{
StartPosition=FormStartPosition.Manual;
Location=new Point(x,y);
	}
}
}

/*
 * A window drawn as a filled rectangle, an optional rounded border and a list of drawables placed
 * relative to the rectangle's corner plus its margin. Building one puts it on top of TUMain's
 * focus stack, and wmKeyPress turns the current keypad state into one of six overridable handlers.
 * All drawing goes through TUGame's static helpers, which share one panel font, so each item is
 * drawn after setting the window's font size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace jp.sytelio.free.tugame {
public
class TUWindow:ITUWindow, TU2DDraw, TUFocus
{
	public byte m_bEnable;
	public
	float m_fFont=new TUFont().getSize();
	public
	float m_fMargin;
	public
	TUFont m_tuf;
	protected
	List<TU2DDraw> m_vDraw;
	protected
	TU2DRect m_rect;
	protected
	TU2DRoundRect m_round;
	public
	TUWindow(float x,float y,float width,float height,int argb)
	{
m_rect=new TU2DRect(x,y,width,height);
m_rect.setFill(1);
m_rect.setColor(argb);
m_bEnable=1;
m_vDraw=new List<TU2DDraw>();
// The newest window is on top of the focus stack and gets key presses first.
TUMain.setFocus(this);
	}
	public
	TUWindow()
	{
m_rect=new TU2DRect();
m_rect.setFill(1);
m_bEnable=1;
m_vDraw=new List<TU2DDraw>();
TUMain.setFocus(this);
	}
	virtual public
	Byte wmKeyPress()
	{
byte b;
if((m_bEnable==0)){
b=0;
}
else{
// Only the first matching key is handled, in the order down, up, left, right, A, B; the default
// handlers return 0, which lets the next window or the game take the key.
if((TUKeyPad.isDown())){
b=wmKeyPadPressDown();
}
else{
if((TUKeyPad.isUp())){
b=wmKeyPadPressUp();
}
else{
if((TUKeyPad.isLeft())){
b=wmKeyPadPressLeft();
}
else{
if((TUKeyPad.isRight())){
b=wmKeyPadPressRight();
}
else{
if((TUKeyPad.isA()!=0)){
b=wmKeyPadPressA();
}
else{
if((TUKeyPad.isB()!=0)){
b=wmKeyPadPressB();
}
else{
b=0;
} } } } } } }
return b;
	}
	public
	int add(string s,float x,float y,int argb)
	{
m_vDraw.Add(new TU2DString(s,x,y,argb));
var i=m_vDraw.Count-1;
return i;
	}
	public
	int add(string s,float x,float y)
	{
m_vDraw.Add(new TU2DString(s,x,y));
var i=m_vDraw.Count-1;
return i;
	}
	virtual public
	int add(TU2DDraw[] da,int off,int len)
	{
var i=m_vDraw.Count;
// Returns the index the first added item gets; for len 0 that is the current count.
while ((len-->0)){
add(da[off]);
off=off+1;
}
return i;
	}
	virtual public
	int add(TU2DDraw[] da)
	{
var i=add(da,0,da.Length);
return i;
	}
	virtual public
	int add<T>(List<T> ld)where T:TU2DDraw
	{
int i;
foreach (var tu2dd in ld) {
m_vDraw.Add(tu2dd);
}
// Unlike add(da), this returns the index of the last item added.
i=m_vDraw.Count-1;
return i;
	}
	virtual public
	int add(TU2DDraw d)
	{
m_vDraw.Add(d);
var i=m_vDraw.Count-1;
return i;
	}
	public
	void clearDraw()
	{
m_vDraw.Clear();
	}
	public
	void close()
	{
// A closed window stays in the focus stack but no longer takes keys, and TUWindowMgr skips it when
// drawing.
m_bEnable=0;
	}
	public
	int countDraw()
	{
var i=m_vDraw.Count;
return i;
	}
	public
	void draw<T>(T t,float x,float y,float ax,float ay)where T:TU2DDraw
	{
TUGame.setFont(m_fFont);
TUGame.draw(t,x+getX(),y+getY(),ax,ay);
	}
	public
	void draw<T>(T t,float x,float y)where T:TU2DDraw
	{
TUGame.setFont(m_fFont);
TUGame.draw(t,x+getX(),y+getY());
	}
	public
	void draw(string t,float x,float y)
	{
TUGame.setFont(m_fFont);
TUGame.draw(t,x+getX(),y+getY());
	}
	virtual public
	void draw(float x,float y)
	{
TUGame.draw(m_rect,x,y);
// The rectangle is drawn at its own position offset by x, y, and the border at the rectangle's
// corner, since the border's coordinates are relative to it; a null border draws nothing.
TUGame.draw(m_round,x+m_rect.getX(),y+m_rect.getY());
foreach (var tu2dd in m_vDraw) {
draw<TU2DDraw>(tu2dd,x,y);
} }
	public
	void draw(TU2DDraw d)
	{
draw<TU2DDraw>(d,0,0);
	}
	virtual public
	void draw()
	{
draw(0,0);
	}
	public
	TU2DDraw get(int idx)
	{
TU2DDraw tu2dd;
if((countDraw()<=idx)){
tu2dd=null;
}
else{
tu2dd=m_vDraw[idx];
}
return tu2dd;
	}
	public
	float getHeight()
	{
// E.g. a 200-wide rectangle with margin 10 leaves 180.
var f=m_rect.getHeight()-m_fMargin*2;
return f;
	}
	public
	float getWidth()
	{
var f=m_rect.getWidth()-m_fMargin*2;
return f;
	}
	public
	float getX()
	{
var f=m_rect.getX()+m_fMargin;
return f;
	}
	public
	float getY()
	{
var f=m_rect.getY()+m_fMargin;
return f;
	}
	virtual public
	Byte isEnable()
	{
var b=m_bEnable;
return b;
	}
	public
	Byte remove(TU2DDraw d)
	{
var b=m_vDraw.Remove(d)?(byte)1:(byte)0;
return b;
	}
	public
	void removeDraw(int idx)
	{
m_vDraw.RemoveAt(idx);
	}
	public
	void set(TUFont tuf)
	{
m_tuf=tuf;
	}
	public
	void setBorder(float stroke,float margin,int argb)
	{
if((stroke<=0)){
m_round=null;
}
else{
// The inset border's corner arcs are twice its margin wide and high, so their radius is the margin.
var f=margin*2;
m_round=new TU2DRoundRect(margin,margin,m_rect.getWidth()-f,m_rect.getHeight()-f,f,f);
m_round.setColor(argb);
m_round.setFill(0);
m_round.setStroke(stroke);
} }
	public
	void setColor(int argb)
	{
// Sets the shared panel color, not this window's fill.
TUGame.setColor((uint)argb);
	}
	virtual public
	void setEnable(byte b)
	{
m_bEnable=b;
	}
	public
	void setFont(float size)
	{
m_fFont=size;
TUGame.setFont(size);
}
public
	void setMargin(float m)
	{
m_fMargin=m;
}
virtual public
	Byte wmKeyPadPressA()
	{
byte b=0;
return b;
}
virtual public
	Byte wmKeyPadPressB()
	{
byte b=0;
return b;
}
virtual public
	Byte wmKeyPadPressDown()
	{
byte b=0;
return b;
}
virtual public
	Byte wmKeyPadPressUp()
	{
byte b=0;
return b;
}
virtual public
	Byte wmKeyPadPressLeft()
	{
byte b=0;
return b;
}
virtual public
	Byte wmKeyPadPressRight()
	{
byte b=0;
return b;
}
}
}

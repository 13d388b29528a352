/*
 * Runs the game: the constructor builds a TUPanel with the game as its listener, stores it in
 * static fields and blocks in Application.Run until the window closes. Static helpers forward
 * drawing, font and color calls to that panel, and a shared TUWindowMgr holds the windows that
 * wmPaint draws. Key events come back from the panel, update TUKey and go first to TUMain's focus
 * stack, falling back to the wmKeyDown() hook. setFrameRate starts a one-shot Forms timer that
 * calls wmTimer once per frame and re-arms itself with the wait until the next frame is due.
 */
using System;
using System.Windows.Forms;
namespace jp.sytelio.free.tugame {
public
class TUGame:TUGameWF, TUPanelListener
{
	public
	static Random s_rand=new Random();
	public
	static TUPanel s_tup;
	public
	static
	TUWindowMgr<ITUWindow> s_tuwm=new TUWindowMgr<ITUWindow>();
	public Timer m_timer;
	public
	float m_fFrameRate;
	public
	int m_lTimerStart;
	public
	int m_iTimerCount;
	public
	static
	int s_iClientHeight=480;
	public
	static
	int s_iClientWidth=640;
	public
	static
	float s_fStroke=1;
	public
	TUGame()
	{
// On first construction this runs before s_tup is assigned, so an override can change static
// settings such as setClientSize but can't use the panel-backed helpers yet.
wmCreate();
s_tup=new TUPanel(this);
TUGameWF.s_tupwf=s_tup;
// The game knows its panel before the first wmSize, which setClientSize calls.
s_tup.setClientSize(s_iClientWidth,s_iClientHeight);
setBackground(0);
// Application.Run blocks until the panel closes, so the constructor does not return while the game
// runs.
Application.Run(s_tup);
	}
	virtual public
	void wmCreate()
	{
	}
	virtual public
	void wmKeyDown(int code)
	{
// The key state is recorded before wmKeyPress dispatches the press.
TUKey.wmDown(code);
wmKeyPress();
	}
	override public
	void wmKeyDown(Keys code)
	{
wmKeyDown((int)code);
	}
	virtual public
	void wmKeyDown()
	{
	}
	virtual public
	void wmKeyUp(int code)
	{
TUKey.wmUp(code);
wmKeyUp();
	}
	virtual public
	void wmKeyUp()
	{
	}
	override public
	void wmKeyUp(Keys code)
	{
wmKeyUp((int)code);
	}
	virtual public
	bool wmKeyPress()
	{
bool z;
// A nonzero result means a focused window handled the key; only then is the panel repainted, and
// otherwise the game's own wmKeyDown() hook gets the key.
if((TUMain.wmKeyPress()!=0)){
repaint();
z= true;
}
else{
wmKeyDown();
z= false;
}
return z;
	}
	virtual public
	void wmLoad()
	{
	}
	virtual public
	void wmPaint()
	{
s_tuwm.draw();
	}
	virtual public
	void wmSize()
	{
	}
	virtual public
	void wmTimer()
	{
	}
	public
	static
	int add(ITUWindow tuw)
	{
var i=s_tuwm.add(tuw);
return i;
	}
	public
	static
	void draw(string s,float x,float y)
	{
s_tup.draw(s,x,y);
	}
	public
	static
	void draw(TUImage tui,float x,float y)
	{
s_tup.draw(tui,x,y);
	}
	public
	static
	void draw(TU2DDraw d,float x,float y,float ax,float ay)
	{
s_tup.draw(d,x,y,ax,ay);
	}
	public
	static
	void draw(TU2DDraw d,float x,float y)
	{
s_tup.draw(d,x,y);
	}
	public
	static
	void draw(string s)
	{
s_tup.draw(s);
	}
	public
	static
	void draw(TU2DDraw d)
	{
s_tup.draw(d);
	}
	public
	static
	void drawRoundRect(float x,float y,float width,float height,float arcWidth,float arcHeight)
	{
// The outline is drawn inside the box, as wide as setStroke set; each corner is an arc arcWidth
// wide and arcHeight high.
TUGraphicsOGL.setColor(s_tup.m_uiARGB);
TUGraphicsOGL.fillRoundRect(x,y,width,height,arcWidth,arcHeight,s_fStroke);
	}
	public
	static
	void fillArc(float x,float y,float width,float height,float startAngle,float arcAngle)
	{
TUGraphicsOGL.setColor(s_tup.m_uiARGB);
TUGraphicsOGL.fillArc(x,y,width,height,startAngle,arcAngle,0);
	}
	public
	static
	void fillRect(float x,float y,float width,float height)
	{
s_tup.fillRect(x,y,width,height);
	}
	public
	static
	TUFont getFont()
	{
var tuf=s_tup.getFont();
return tuf;
	}
	public
	static
	float getFontSize()
	{
return s_tup.getFontSize();
	}
	public
	static
	float getHeightf()
	{
var f=TUPanelOGL.getHeightf();
return f;
	}
	public
	static
	float getWidthf()
	{
var f=TUPanelOGL.getWidthf();
return f;
	}
	public
	static
	ITUWindow getWindow(int idx)
	{
var tuw=s_tuwm.get(idx);
return tuw;
	}
	public
	static
	Byte isWindow(int idx)
	{
var b=s_tuwm.isEnable(idx);
return b;
	}
	public
	static
	void println(string arg)
	{
System.Console.WriteLine(arg);
	}
	public
	static
	int random(int n)
	{
var i=s_rand.Next(n);
return i;
	}
	public
	static
	Byte remove(ITUWindow tuw)
	{
var b=s_tuwm.remove(tuw);
return b;
	}
	public
	static
	void setBackground(int rgb)
	{
// The high byte is forced to 0xff, so the clear color is always opaque: 0x336699 becomes
// 0xff336699.
s_tup.setClear((uint)(rgb|0xff000000));
	}
	public
	static
	void setClientSize(int width,int height)
	{
// Only the stored size changes; the constructor passes these values to the panel, and this method
// does not touch the panel itself.
s_iClientWidth=width;
s_iClientHeight=height;
	}
	public
	static
	void setColor(uint argb)
	{
s_tup.setColor(argb);
	}
	public
	static
	void setFont(float size)
	{
s_tup.setFont(size);
	}
	public
	static
	void set(TUFont tuf)
	{
s_tup.set(tuf);
	}
	public
	static
	void setAspectRatio(byte b)
	{
TUPanelOGL.setAspectRatio(b);
	}
	public
	void setFrameRate(float fps)
	{
m_fFrameRate=fps;
startTimer();
	}
	public
	static
	void setOrtho(float width,float height)
	{
TUPanelOGL.setOrtho(width,height);
	}
	public
	static
	void setStartLocation(int x,int y)
	{
s_tup.setStartLocation(x,y);
	}
	public
	static
	void setStroke(float width)
	{
s_fStroke=width;
	}
	public
	static
	void setWindowEnable(byte[] ba)
	{
s_tuwm.setEnable(ba);
}
public
	void startTimer()
	{
// The Timer and its Tick handler are created once, so calling setFrameRate again restarts the
// frame count without adding a second handler.
if((m_timer==null)){
m_timer=new System.Windows.Forms.Timer();
m_timer.Tick+=eventProcessor;
}
m_lTimerStart=timeGetTime();
m_iTimerCount=0;
m_timer.Interval=1;
m_timer.Start();
}
public
	void eventProcessor(object sender,EventArgs e)
	{
// Stopping here and restarting in timer() with a new interval makes each Tick a one-shot.
m_timer.Stop();
timer();
}
public
	static
	int timeGetTime()
	{
var date=DateTime.Now;
// Ticks are 100 ns units, so dividing by 10000 gives milliseconds.
return (int)(date.Ticks/10000);
	}
	public
	int countTimer()
	{
wmTimer();
m_iTimerCount=m_iTimerCount+1;
// Milliseconds until the next frame is due: at 60 fps frame 3 is due at 3*1000/60 = 50 ms, so 40
// ms elapsed gives 10. The count is multiplied as a double, so it does not overflow after hours.
var i=(int)(m_iTimerCount*1000.0/m_fFrameRate-(timeGetTime()-m_lTimerStart));
return i;
	}
	public
	void timer()
	{
var i=countTimer();
// A result below 1 means the next frame is already past due, so further frames run at once to
// catch up.
while ((i<1)){
// On the first frame there is nothing to catch up with: at 50 fps the start moves to now minus 20
// ms, so frame 1 counts as on time, and the next tick comes after 1 ms.
if((m_iTimerCount<=1)){
m_lTimerStart=timeGetTime()-(int)((float)(m_iTimerCount*1000)/m_fFrameRate);
i=1;
break;
}
i=countTimer();
}
m_timer.Interval=i;
m_timer.Start();
}
}
}

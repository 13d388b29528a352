/*
 * Draws a list of text lines inside a window, one every 20 units starting 8 units in from the
 * inner corner; add, clear and set return the window for chaining.
 */
using System.Collections.Generic;
namespace jp.sytelio.free.tugame {
public
class TUTextWindow:TUWindow
{
	private
	List<string> m_vs;
	public
	TUTextWindow(float x,float y,float width,float height,int argb):base(x,y,width,height,argb)
	{
m_vs=new List<string>();
	}
	override public
	void draw()
	{
base.draw();
var y=8;
{var i=0;
for(
;i<m_vs.Count;
i++){
draw(m_vs[i],8,y);
y=y+20;
} }
	}
	public
	TUTextWindow add(params string[] args)
	{
{var i=0;
for(
;i<args.Length;
i++){
// Null entries are skipped, so they leave no blank line.
if((args[i]!=null)){
m_vs.Add(args[i]);
} } }
return this;
	}
	public
	TUTextWindow clear()
	{
m_vs.Clear();
return this;
	}
	public
	TUTextWindow set(params string[] args)
	{
clear();
return add(args);
	}
}
}

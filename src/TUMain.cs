/*
 * Keeps the key focus stack: the last window added is on top and sees a key press first.
 */
using System;
using System.Windows.Forms;
namespace jp.sytelio.free.tugame {
public
class TUMain
{
	static
	TUList<TUFocus> s_focus=new TUList<TUFocus>();
	public
	static
	void addFocus(TUFocus tuf)
	{
s_focus.add(tuf);
	}
	public
	static
	void setFocus(TUFocus tuf)
	{
// Removing before adding moves tuf to the end, which wmKeyPress treats as the top.
removeFocus(tuf);
addFocus(tuf);
	}
	public
	static
	void removeFocus(TUFocus tuf)
	{
s_focus.remove(tuf);
	}
	public
	static
	Byte wmKeyPress()
	{
{var i=s_focus.Count-1;
for(
;i>=0;
i--){
if((s_focus[i].wmKeyPress()!=0)){
return 1;
}
} }
return 0;
	}
}
}

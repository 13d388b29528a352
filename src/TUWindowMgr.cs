/*
 * Holds windows in add order and draws the enabled, non-null ones in that order, so later windows
 * are drawn last. Indexes are list positions: remove shifts later windows down one, so indexes
 * returned by add can change.
 */
using System;
using System.Collections.Generic;
namespace jp.sytelio.free.tugame {
public
class TUWindowMgr<T> where T:ITUWindow
{
	private
	List<T> m_list;
	public
	TUWindowMgr()
	{
		m_list=new List<T>();
	}
	public
	int add(T t)
	{
m_list.Add(t);
var i=m_list.Count-1;
return i;
	}
	public
	void draw()
	{
foreach (var tuw in m_list) {
if(((tuw!=null)&&(tuw.isEnable()!=0))){
tuw.draw();
} } }
	public
	T get(int idx)
	{
var tuw=m_list[idx];
return tuw;
	}
	public
	Byte isEnable(int idx)
	{
byte b;
var tuw=get(idx);
b=tuw.isEnable();
return b;
	}
	public
	Byte remove(T t)
	{
var b=m_list.Remove(t)?(byte)1:(byte)0;
return b;
	}
	public
	void replace(T t0,T t)
	{
// t takes t0's index; nothing changes when t0 is not held.
var i=m_list.IndexOf(t0);
if((i>=0)){
m_list[i]=t;
}
	}
	public
	Byte setEnable(int idx,byte e)
	{
// Indexes at or past the count are ignored and return 0.
Byte b; if((idx<m_list.Count)){
b=1;
}
else{
b=0;
}
if((b!=0)){
var tuw=get(idx);
tuw.setEnable(e);
}
return b;
	}
	public
	void setEnable(byte[] ba)
	{
{var i=ba.Length-1;
// Entry i enables or disables window i; entries past the window count are ignored.
for(
;i>=0;
i--){
setEnable(i,ba[i]);
} }
	}
}
}

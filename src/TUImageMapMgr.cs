/*
 * Keeps a stack of TUImageMap layers of equal column and row size, all filled with the same
 * initial value. Every setter is forwarded to each layer so the layers stay aligned, while
 * per-layer content is set through setType with one array or list per layer.
 */
using System;
using System.Collections.Generic;
namespace jp.sytelio.free.tugame {
public
class TUImageMapMgr<T> where T:IConvertible
{
	public
	List<TUImageMap<T>> m_list;
	public
	TUImageMapMgr(int column,int row,int layer,T t)
	{
m_list=new List<TUImageMap<T>>(layer);
{var i=0;
for(
;i<layer;
i++){
m_list.Add(new TUImageMap<T>(column,row,t));
} }
	}
	public
	TUImageMap<T> get(int idx)
	{
var tui=m_list[idx];
return tui;
	}
	public
	void renewType(List<T> idx)
	{
{var i=0;
for(
;i<idx.Count;
i++){
// Entry i of idx is written as element i of every layer, not to layer i.
sett(i,idx[i]);
} }
	}
	public
	void set(TUImageChip tuic)
	{
foreach (var tui in m_list) {
tui.set(tuic);
} }
	public
	void set(int width,int height,TUColor[] tuca)
	{
foreach (var tui in m_list) {
tui.set(width,height,tuca);
} }
	public
	void setGrid(TUColor tuc,float width)
	{
foreach (var tui in m_list) {
tui.setGrid(tuc,width);
} }
	public
	void setLocation(float x,float y)
	{
foreach (var tui in m_list) {
tui.setLocation(x,y);
} }
	public
	void setLoop(byte x,byte y)
	{
foreach (var tui in m_list) {
tui.setLoop(x,y);
} }
	public
	void sett(int i,T t)
	{
{var j=0;
for(
;j<this.size();
j++){
get(j).sett(i,t);
} }
	}
	public
	void setType(T[][] taa)
	{
{var i=0;
for(
;i<this.size();
i++){
// taa holds one array per layer, by layer index, and needs at least size() entries.
setType(i,taa[i]);
} }
	}
	public
	void setType(List<List<T>> vvt)
	{
{var i=0;
for(
;i<this.size();
i++){
setType(i,vvt[i]);
} }
	}
	public
	void setType(int layer,T[] ta)
	{
get(layer).setType(ta);
	}
	public
	void setType(int layer,List<T> vt)
	{
get(layer).setType(vt);
	}
	public
	int size()
	{
var i=m_list.Count;
return i;
	}
}
}

using System;

namespace jp.sytelio.free.tugame
{

public class TUOGL
{
	/**
	 * glDrawArrays 用ラッパです。
	 * @param mode int モード
	 * @param count int 数
	 * @param size int サイズ
	 * @param type int タイプ
	 * @param pointer Buffer ポインタ
	 */
	public static unsafe void drawArrays(uint mode, int count, int size, uint type, void* pointer)
	{
		// Stride 0 means tightly packed vertices; the vertex array client state must already be
		// enabled by the caller.
		OGL.glVertexPointer(size, type, 0, pointer);
		OGL.glDrawArrays(mode, 0, count);
	}

	/**
	 * glDrawElements 用ラッパです。
	 * @param mode int モード
	 * @param count int 数
	 * @param etype int 整数オブジェクトのタイプ
	 * @param indices Buffer IndicesBuffer
	 * @param size int サイズ
	 * @param vtype int タイプ
	 * @param pointer Buffer VBArray
	 */
	public static unsafe void drawElements(uint mode, int count, uint etype, void* indices, int size, uint vtype, void* pointer)
	{
		// The index buffer is read with etype, the vertex buffer with vtype; both pointers must
		// stay fixed until the call returns.
		OGL.glVertexPointer(size, vtype, 0, pointer);
		OGL.glDrawElements(mode, count, etype, indices);
	}
}
}

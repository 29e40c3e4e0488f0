// Stand-in for NGUI's BetterList: a list that gives its count as `size`.
using System.Collections.Generic;

public class BetterList<T>
{
	List<T> mList = new List<T>();

	public int size
	{
		get { return mList.Count; }
	}

	public void Add(T item)
	{
		mList.Add(item);
	}

	public void Clear()
	{
		mList.Clear();
	}
}

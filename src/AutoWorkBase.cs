/*
 * Base class with virtual hooks whose default setup and AutoWork both report success and whose
 * teardown does nothing.
 */
using UnityEngine;

public class AutoWorkBase
{
	protected virtual bool Init()
	{
		return true;
	}

	protected virtual void UnInit()
	{

	}

	public virtual bool AutoWork()
	{
		return true;
	}
}

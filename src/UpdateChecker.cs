/*
 * On mobile platforms, fetches the patch list through SceneLaunch and tells the Lua callback
 * whether its status differs from newest. Elsewhere, or when no server responds, the callback gets
 * false.
 */
using System;
using System.Collections;
using LitJson;

using UnityEngine;
using LuaInterface;


public class UpdateChecker 
{
	public static IEnumerator CheckAsync(LuaFunction function)
	{
		bool hasUpdate = false;
		if (Application.isMobilePlatform)
		{
			string []pathListRsp = new string[1];
			yield return AsyncLoader.Instance().StartCoroutine(SceneLaunch.GetPatchListTextAsync(pathListRsp));
			if (!String.IsNullOrEmpty(pathListRsp[0]))
			{
				SvrPatchCfg svrPatchCfg = JsonMapper.ToObject<SvrPatchCfg>(pathListRsp[0]);
				hasUpdate = svrPatchCfg.status != SvrStatusType.newest;
			}
		}
		
		function.Call(hasUpdate);
	}

}

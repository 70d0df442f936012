/*
 * Shifts assigned transforms away from their starting local positions in proportion to device tilt
 * or cursor offset from screen centre. Start records each item's rest position and, optionally,
 * the startup input as the zero point. Update then reads input each frame, subtracts that zero
 * point, scales it per group and eases items toward the target.
 */
using UnityEngine;
using System.Collections.Generic;

public class AcParallax : MonoBehaviour {

	[System.Serializable]
	public class ItemsList
	{
		public Transform[] Items;
		public float Parallax;
	}

	[System.Serializable]
	public class ItemList
	{
		public Transform Items;
		public float Parallax;
	}
	
	public ItemsList[] ItemGroups;
	public ItemList[] ItemsUI;
	/// <summary>
	/// Platform switches. Start also runs in the editor regardless of Desktop, but Update there
	/// needs Desktop.
	/// </summary>
	public bool Android, iOS, Desktop;
	/// <summary>
	/// When true, the input at startup becomes the zero point, so items stay still until the input
	/// moves away from it.
	/// </summary>
	public bool ResetPosition;

	Vector2 StartPos = new Vector2 ();
	Dictionary <Transform, Vector3> ItemGroupsPos = new Dictionary<Transform, Vector3>();
	Dictionary <Transform, Vector3> ItemUIPos = new Dictionary<Transform, Vector3>();

	void Start () {
		if (Application.platform == RuntimePlatform.Android && Android || Application.platform == RuntimePlatform.IPhonePlayer && iOS || isDesktop() && Desktop || Application.isEditor) 
		{
			if ((Application.platform == RuntimePlatform.Android && Android || Application.platform == RuntimePlatform.IPhonePlayer && iOS) && ResetPosition)
			{
				StartPos.x = Input.acceleration.x;
				StartPos.y = Input.acceleration.y;
			}
			else  
			{
				if (isDesktop() || Application.isEditor) 
				{
					if(Desktop && ResetPosition)
					{
						// Maps the cursor to about -1..1 per axis: with width 1920 and x 1440,
						// (1440 - 960) / 960 = 0.5.
						StartPos = Input.mousePosition;
						StartPos.x -= Screen.width / 2;
						StartPos.x /= Screen.width / 2 ;
						StartPos.y -= Screen.height / 2;
						StartPos.y /= Screen.height / 2 ;
					}
					else StartPos = Vector2.zero;
				} 
				else
					StartPos = Vector2.zero;
			}
			
			for(int i = 0; i < ItemGroups.Length; i++)
			{
				for(int j = 0; j <  ItemGroups[i].Items.Length ; j++)
				{
					// Add throws if the same Transform appears twice across groups.
					ItemGroupsPos.Add(ItemGroups[i].Items[j], ItemGroups[i].Items[j].transform.localPosition);
				}
			}
			for(int i = 0; i < ItemsUI.Length; i++)
			{
				ItemUIPos.Add(ItemsUI[i].Items, ItemsUI[i].Items.transform.localPosition);
			}
		}
	}


	bool isDesktop()
	{
		return Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer;
	}
	
	void Update () {
		// Start's test admits every case this one does, so the rest positions have been recorded
		// before these lookups.
		if (Application.platform == RuntimePlatform.Android && Android|| Application.platform == RuntimePlatform.IPhonePlayer && iOS || (isDesktop() || Application.isEditor) && Desktop) 
		{
			
			Vector2 DragOrigin = new Vector2();
			if (Application.platform == RuntimePlatform.Android && Android || Application.platform == RuntimePlatform.IPhonePlayer && iOS )
			{
				DragOrigin.x = Input.acceleration.x;
				DragOrigin.y = Input.acceleration.y;
			}
			else if (isDesktop() || Application.isEditor) 
			{
				if(Desktop)
				{
					DragOrigin = Input.mousePosition;
					DragOrigin.x -= Screen.width / 2;
					DragOrigin.x /= Screen.width / 2 ;
					DragOrigin.y -= Screen.height / 2;
					DragOrigin.y /= Screen.height / 2 ;
				}
			} 
			
			DragOrigin -= StartPos;
			
			for(int i = 0; i < ItemGroups.Length; i++)
			{
				for(int j = 0; j <  ItemGroups[i].Items.Length ; j++)
				{
					Vector3 Pos = new Vector3();
					// The offset is input / 5 * Parallax * 100: input 0.5 with Parallax 0.2 gives
					// 2 units.
					Pos.x = ItemGroupsPos[ItemGroups[i].Items[j]].x + DragOrigin.x / 5f * ItemGroups[i].Parallax * 100f;
					Pos.y = ItemGroupsPos[ItemGroups[i].Items[j]].y + DragOrigin.y / 5f * ItemGroups[i].Parallax * 100f;
					Pos.z = ItemGroupsPos[ItemGroups[i].Items[j]].z;
					// Lerp by deltaTime * 4 covers a fraction of the remaining distance each
					// frame, about 7% at 60 fps, so items glide.
					ItemGroups[i].Items[j].transform.localPosition = Vector3.Lerp(ItemGroups[i].Items[j].transform.localPosition,Pos,Time.deltaTime * 4f);
				}
			}
			for(int i = 0; i < ItemsUI.Length; i++)
			{
				Vector3 Pos = new Vector3();
				// UI items divide x by 2 instead of 5, so the same input moves them 2.5 times
				// further horizontally.
				Pos.x = ItemUIPos[ItemsUI[i].Items].x + DragOrigin.x / 2f * ItemsUI[i].Parallax * 100f;
				Pos.y = ItemUIPos[ItemsUI[i].Items].y + DragOrigin.y / 5f * ItemsUI[i].Parallax * 100f;
				Pos.z = ItemUIPos[ItemsUI[i].Items].z;
				ItemsUI[i].Items.transform.localPosition = Vector3.Lerp(ItemsUI[i].Items.transform.localPosition,Pos,Time.deltaTime * 4f);
			}
		}
	}
}

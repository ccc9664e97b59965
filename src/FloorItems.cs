/*
 * Shows, saves and previews one floor's decorations: three bottom slots, three middle slots, one
 * top item, a floor covering with an optional carpet, and a wallpaper. Saved ids live in
 * PlayerPrefs under keys built from the slot name, the slot number and the floor field, e.g.
 * "BottomDecoration2Floor3". LoadItems reads those keys, finds each id in StoreManager's item
 * lists, draws the sprite or starts its animation and adds the item's luxury to
 * GameManager.Instance.stars. The Change methods swap the equipped id, return the old one to the
 * inventory, consume the new one and save it, and the Unequip methods clear a slot. The View
 * methods preview an item and shift stars by the luxury difference without saving, and the
 * CancelView methods redraw from the equipped fields, which previews leave unchanged.
 */
using Holoville.HOTween;
using UnityEngine;

public class FloorItems : MonoBehaviour
{
	
	/// <summary>
	/// Id of the equipped top item; an empty string means the slot is empty, and every method here
	/// tests for that with != string.Empty.
	/// </summary>
	public string topDecorationEquiped;
	
	public string floorDecorationEquiped;
	
	public string wallpaperDecorationEquiped;
	
	/// <summary>
	/// Ids for the three bottom slots, stored at 0..2, while the public methods take a 1-based slot
	/// number, so slot 1 is element 0.
	/// </summary>
	public string[] bottomDecorationEquiped = new string[3];
	
	public string[] middleDecorationEquiped = new string[3];
	
	/// <summary>
	/// Appended to every PlayerPrefs key, so each FloorItems instance reads and writes only its own
	/// floor's keys.
	/// </summary>
	public int floor;

	public tk2dSprite topDecorationSprite;

	public tk2dTiledSprite floorDecorationSprite;

	public tk2dTiledSprite wallpaperDecorationSprite;

	/// <summary>
	/// ViewWallpaper puts the currently equipped wallpaper on this second layer, so it stays
	/// visible while the main wallpaper sprite is tweened wider.
	/// </summary>
	public tk2dTiledSprite wallpaperDecorationTempSprite;

	/// <summary>
	/// Same indices as bottomDecorationEquiped; the sprite's GameObject is what gets shown or
	/// hidden, even for animated items.
	/// </summary>
	public tk2dSprite[] bottomDecorationSprites = new tk2dSprite[3];

	public tk2dSprite[] middleDecorationSprites = new tk2dSprite[3];

	/// <summary>
	/// Enabled only for animated items; the Change, View and CancelView methods disable it before
	/// setting a static sprite, so an old clip stops driving the sprite.
	/// </summary>
	public tk2dSpriteAnimator topDecorationAnimator;

	public tk2dSpriteAnimator[] bottomDecorationAnimators = new tk2dSpriteAnimator[3];

	public tk2dSpriteAnimator[] middleDecorationAnimators = new tk2dSpriteAnimator[3];

	/// <summary>
	/// Shown only when the floor item has a carpet value; ChangeFloor, ViewFloor and
	/// CancelViewFloor hide it otherwise, but LoadItems only ever shows it.
	/// </summary>
	public tk2dSprite carpet;

	private void Start()
	{
	}

	/// <summary>
	/// Rebuilds the floor from PlayerPrefs, then refreshes the star display once at the end. It
	/// adds to GameManager.Instance.stars rather than setting it, so each loaded floor contributes
	/// its own items to the shared total.
	/// </summary>
	public void LoadItems()
	{
		// Each pass handles bottom slot i and middle slot i together, with i + 1 in the key: on
		// floor 2, i = 0 reads "BottomDecoration1Floor2" and "MiddleDecoration1Floor2".
		for (int i = 0; i < 3; i++)
		{
			// PlayerPrefs.GetString returns an empty string for a key that was never saved, so an
			// unsaved slot skips the block and stays as the scene set it.
			bottomDecorationEquiped[i] = PlayerPrefs.GetString("BottomDecoration" + (i + 1) + "Floor" + floor);
			if (bottomDecorationEquiped[i] != string.Empty)
			{
				// The lambda captures the loop variable i, but Find runs at once, so it compares
				// against the id for this pass.
				Item _BottomDecoration = StoreManager.Instance.bottomDecorationItems.Find((Item item) => item.id == bottomDecorationEquiped[i]);
				// The same spriteId is used as the clip for Play on animated items and as the
				// sprite for SetSprite on static ones.
				if (_BottomDecoration.animated)
				{
					bottomDecorationAnimators[i].Play(_BottomDecoration.spriteId);
					bottomDecorationAnimators[i].enabled = true;
				}
				else
				{
					bottomDecorationSprites[i].SetSprite(_BottomDecoration.spriteId);
				}
				bottomDecorationSprites[i].gameObject.SetActive(true);
				GameManager.Instance.stars += _BottomDecoration.luxury;
			}
			middleDecorationEquiped[i] = PlayerPrefs.GetString("MiddleDecoration" + (i + 1) + "Floor" + floor);
			if (middleDecorationEquiped[i] != string.Empty)
			{
				Item _MiddleDecoration = StoreManager.Instance.middleDecorationItems.Find((Item item) => item.id == middleDecorationEquiped[i]);
				if (_MiddleDecoration.animated)
				{
					Debug.Log("ANIMADO" + _MiddleDecoration.name);
					middleDecorationAnimators[i].Play(_MiddleDecoration.spriteId);
					middleDecorationAnimators[i].enabled = true;
				}
				else
				{
					middleDecorationSprites[i].SetSprite(_MiddleDecoration.spriteId);
				}
				middleDecorationSprites[i].gameObject.SetActive(true);
				GameManager.Instance.stars += _MiddleDecoration.luxury;
			}
		}
		// The top slot is a single key with no slot number, e.g. "TopDecorationFloor2".
		topDecorationEquiped = PlayerPrefs.GetString("TopDecorationFloor" + floor);
		if (topDecorationEquiped != string.Empty)
		{
			Item _TopDecoration = StoreManager.Instance.topDecorationItems.Find((Item item) => item.id == topDecorationEquiped);
			if (_TopDecoration.animated)
			{
				topDecorationAnimator.Play(_TopDecoration.spriteId);
				topDecorationAnimator.enabled = true;
			}
			else
			{
				topDecorationSprite.SetSprite(_TopDecoration.spriteId);
			}
			topDecorationSprite.gameObject.SetActive(true);
			GameManager.Instance.stars += _TopDecoration.luxury;
		}
		floorDecorationEquiped = PlayerPrefs.GetString("FloorDecorationFloor" + floor);
		if (floorDecorationEquiped != string.Empty)
		{
			Item _FloorDecoration = StoreManager.Instance.floorDecorationItems.Find((Item item) => item.id == floorDecorationEquiped);
			// Floor and wallpaper take the item's tint color at load; the slot sprites get their
			// color only in the Change, View and CancelView methods.
			floorDecorationSprite.color = _FloorDecoration.color;
			floorDecorationSprite.SetSprite(_FloorDecoration.spriteId);
			floorDecorationSprite.gameObject.SetActive(true);
			// There is no else branch here, so a carpet stays hidden or visible as the scene left
			// it when the item has none.
			if (_FloorDecoration.carpet != null)
			{
				carpet.SetSprite(_FloorDecoration.carpet);
				carpet.gameObject.SetActive(true);
			}
			GameManager.Instance.stars += _FloorDecoration.luxury;
		}
		wallpaperDecorationEquiped = PlayerPrefs.GetString("WallpaperDecorationFloor" + floor);
		if (wallpaperDecorationEquiped != string.Empty)
		{
			Item _WallpaperDecoration = StoreManager.Instance.wallpaperDecorationItems.Find((Item item) => item.id == wallpaperDecorationEquiped);
			wallpaperDecorationSprite.color = _WallpaperDecoration.color;
			wallpaperDecorationSprite.SetSprite(_WallpaperDecoration.spriteId);
			wallpaperDecorationSprite.gameObject.SetActive(true);
			GameManager.Instance.stars += _WallpaperDecoration.luxury;
		}
		GuiManager.Instance.UpdateStars();
	}

	/// <summary>
	/// Equips item into bottom slot index (1..3). If the slot is occupied, the old id goes back to
	/// the inventory, its key is cleared, the GUI's lastEquipedItem is marked unequipped, and stars
	/// drop by that GUI item's luxury rather than by a lookup of the stored id. The new id is then
	/// consumed, drawn and saved. The new item's luxury is never added here; in this class only
	/// LoadItems and the View methods add luxury.
	/// </summary>
	public void ChangeBottom(int index, Item item)
	{
		// index - 1 maps slot 1..3 to elements 0..2; a slot of 0 or 4 throws
		// IndexOutOfRangeException.
		if (bottomDecorationEquiped[index - 1] != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(bottomDecorationEquiped[index - 1]);
			PlayerPrefs.SetString("BottomDecoration" + index + "Floor" + floor, string.Empty);
			GuiManager.Instance.lastEquipedItem.Equiped(false);
			GameManager.Instance.stars -= GuiManager.Instance.lastEquipedItem.item.luxury;
		}
		// The smoke effect is placed 0.1 units above the slot sprite at z -0.1 before it plays.
		GuiManager.Instance.smokeAnimator.transform.position = new Vector3(bottomDecorationSprites[index - 1].transform.position.x, bottomDecorationSprites[index - 1].transform.position.y + 0.1f, -0.1f);
		GuiManager.Instance.smokeAnimator.Play();
		// The field is updated before drawing, so CancelViewBottom later restores this item
		// instead of the one it replaced.
		bottomDecorationEquiped[index - 1] = item.id;
		StoreManager.Instance.UseDecorationItem(item.id);
		if (item.animated)
		{
			Debug.Log("ANIMADO" + item.name);
			bottomDecorationAnimators[index - 1].Play(item.spriteId);
			bottomDecorationAnimators[index - 1].enabled = true;
		}
		else
		{
			// The animator is turned off first, so a clip left from a previous animated item stops
			// driving the sprite before the static one is set.
			bottomDecorationAnimators[index - 1].enabled = false;
			bottomDecorationSprites[index - 1].SetSprite(item.spriteId);
		}
		// The color is applied after both branches, so animated items are tinted too.
		bottomDecorationSprites[index - 1].color = item.color;
		bottomDecorationSprites[index - 1].gameObject.SetActive(true);
		// The new id is saved under the same key cleared above, so the key ends up holding the new
		// id.
		PlayerPrefs.SetString("BottomDecoration" + index + "Floor" + floor, item.id);
	}

	/// <summary>
	/// Same flow as ChangeBottom for middle slots 1..3, using the MiddleDecoration keys and the
	/// middle arrays.
	/// </summary>
	public void ChangeMiddle(int index, Item item)
	{
		if (middleDecorationEquiped[index - 1] != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(middleDecorationEquiped[index - 1]);
			PlayerPrefs.SetString("MiddleDecoration" + index + "Floor" + floor, string.Empty);
			GuiManager.Instance.lastEquipedItem.Equiped(false);
			GameManager.Instance.stars -= GuiManager.Instance.lastEquipedItem.item.luxury;
		}
		GuiManager.Instance.smokeAnimator.transform.position = new Vector3(middleDecorationSprites[index - 1].transform.position.x, middleDecorationSprites[index - 1].transform.position.y + 0.1f, -0.1f);
		GuiManager.Instance.smokeAnimator.Play();
		middleDecorationEquiped[index - 1] = item.id;
		StoreManager.Instance.UseDecorationItem(item.id);
		if (item.animated)
		{
			Debug.Log("ANIMADO" + item.name);
			middleDecorationAnimators[index - 1].Play(item.spriteId);
			middleDecorationAnimators[index - 1].enabled = true;
		}
		else
		{
			middleDecorationAnimators[index - 1].enabled = false;
			middleDecorationSprites[index - 1].SetSprite(item.spriteId);
		}
		middleDecorationSprites[index - 1].color = item.color;
		middleDecorationSprites[index - 1].gameObject.SetActive(true);
		PlayerPrefs.SetString("MiddleDecoration" + index + "Floor" + floor, item.id);
	}

	/// <summary>
	/// Same flow as ChangeBottom for the single top slot, keyed "TopDecorationFloor" + floor, with
	/// no slot number.
	/// </summary>
	public void ChangeTop(Item item)
	{
		if (topDecorationEquiped != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(topDecorationEquiped);
			PlayerPrefs.SetString("TopDecorationFloor" + floor, string.Empty);
			GuiManager.Instance.lastEquipedItem.Equiped(false);
			GameManager.Instance.stars -= GuiManager.Instance.lastEquipedItem.item.luxury;
		}
		GuiManager.Instance.smokeAnimator.transform.position = new Vector3(topDecorationSprite.transform.position.x, topDecorationSprite.transform.position.y + 0.1f, -0.1f);
		GuiManager.Instance.smokeAnimator.Play();
		topDecorationEquiped = item.id;
		StoreManager.Instance.UseDecorationItem(item.id);
		if (item.animated)
		{
			Debug.Log("ANIMADO" + item.name);
			topDecorationAnimator.Play(item.spriteId);
			topDecorationAnimator.enabled = true;
		}
		else
		{
			topDecorationAnimator.enabled = false;
			topDecorationSprite.SetSprite(item.spriteId);
		}
		topDecorationSprite.color = item.color;
		topDecorationSprite.gameObject.SetActive(true);
		PlayerPrefs.SetString("TopDecorationFloor" + floor, item.id);
	}

	/// <summary>
	/// Same return, consume and save flow for the floor covering, but with no smoke effect and no
	/// animation branch; the carpet follows the new item.
	/// </summary>
	public void ChangeFloor(Item item)
	{
		if (floorDecorationEquiped != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(floorDecorationEquiped);
			PlayerPrefs.SetString("FloorDecorationFloor" + floor, string.Empty);
			GuiManager.Instance.lastEquipedItem.Equiped(false);
			GameManager.Instance.stars -= GuiManager.Instance.lastEquipedItem.item.luxury;
		}
		floorDecorationEquiped = item.id;
		StoreManager.Instance.UseDecorationItem(item.id);
		floorDecorationSprite.SetSprite(item.spriteId);
		floorDecorationSprite.color = item.color;
		floorDecorationSprite.gameObject.SetActive(true);
		// The else branch hides a carpet left by the previous floor item when the new one has
		// none.
		if (item.carpet != null)
		{
			carpet.SetSprite(item.carpet);
			carpet.gameObject.SetActive(true);
		}
		else
		{
			carpet.gameObject.SetActive(false);
		}
		PlayerPrefs.SetString("FloorDecorationFloor" + floor, item.id);
	}

	/// <summary>
	/// Same flow for the wallpaper, with no smoke effect, animation or carpet.
	/// </summary>
	public void ChangeWallpaper(Item item)
	{
		Debug.Log("WALLPAPER EQUIPED" + wallpaperDecorationEquiped);
		if (wallpaperDecorationEquiped != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(wallpaperDecorationEquiped);
			PlayerPrefs.SetString("WallpaperDecorationFloor" + floor, string.Empty);
			Debug.Log("LAST EQUIPED ITEM:" + GuiManager.Instance.lastEquipedItem);
			GuiManager.Instance.lastEquipedItem.Equiped(false);
			GameManager.Instance.stars -= GuiManager.Instance.lastEquipedItem.item.luxury;
		}
		wallpaperDecorationEquiped = item.id;
		StoreManager.Instance.UseDecorationItem(item.id);
		wallpaperDecorationSprite.SetSprite(item.spriteId);
		wallpaperDecorationSprite.color = item.color;
		wallpaperDecorationSprite.gameObject.SetActive(true);
		PlayerPrefs.SetString("WallpaperDecorationFloor" + floor, item.id);
	}

	/// <summary>
	/// Empties bottom slot index if it holds an id: the id returns to the inventory, the field and
	/// key are cleared, the sprite is hidden, and stars drop by the luxury of the item argument,
	/// not by a lookup of the stored id. On an empty slot nothing changes, not even stars.
	/// </summary>
	public void UnequipBottom(int index, Item item)
	{
		if (bottomDecorationEquiped[index - 1] != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(bottomDecorationEquiped[index - 1]);
			// Clearing the field makes the later Change, View and CancelView calls treat the slot
			// as empty.
			bottomDecorationEquiped[index - 1] = string.Empty;
			PlayerPrefs.SetString("BottomDecoration" + index + "Floor" + floor, string.Empty);
			bottomDecorationSprites[index - 1].gameObject.SetActive(false);
			GameManager.Instance.stars -= item.luxury;
			GuiManager.Instance.UpdateStars();
		}
	}

	/// <summary>
	/// Middle-slot version of UnequipBottom, with the same argument and star rules.
	/// </summary>
	public void UnequipMiddle(int index, Item item)
	{
		if (middleDecorationEquiped[index - 1] != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(middleDecorationEquiped[index - 1]);
			middleDecorationEquiped[index - 1] = string.Empty;
			PlayerPrefs.SetString("MiddleDecoration" + index + "Floor" + floor, string.Empty);
			middleDecorationSprites[index - 1].gameObject.SetActive(false);
			GameManager.Instance.stars -= item.luxury;
			GuiManager.Instance.UpdateStars();
		}
	}

	/// <summary>
	/// Top-slot version of UnequipBottom.
	/// </summary>
	public void UnequipTop(Item item)
	{
		if (topDecorationEquiped != string.Empty)
		{
			Debug.Log("VOLTA COM O ITEM PRO INVENTORIO");
			StoreManager.Instance.AddDecorationItem(topDecorationEquiped);
			topDecorationEquiped = string.Empty;
			PlayerPrefs.SetString("TopDecorationFloor" + floor, string.Empty);
			topDecorationSprite.gameObject.SetActive(false);
			GameManager.Instance.stars -= item.luxury;
			GuiManager.Instance.UpdateStars();
		}
	}

	/// <summary>
	/// Redraws bottom slot index from bottomDecorationEquiped, which the View methods never change,
	/// so it shows the last equipped item again; an empty slot is hidden. Stars are left as they
	/// are.
	/// </summary>
	public void CancelViewBottom(int index)
	{
		if (bottomDecorationEquiped[index - 1] != string.Empty)
		{
			// The stored id is looked up in bottomDecorationItems to recover its sprite, animation
			// flag and color.
			Item _ItemToCancelBottom = StoreManager.Instance.bottomDecorationItems.Find((Item item) => item.id == bottomDecorationEquiped[index - 1]);
			if (_ItemToCancelBottom.animated)
			{
				bottomDecorationAnimators[index - 1].Play(_ItemToCancelBottom.spriteId);
				bottomDecorationAnimators[index - 1].enabled = true;
			}
			else
			{
				bottomDecorationAnimators[index - 1].enabled = false;
				bottomDecorationSprites[index - 1].SetSprite(_ItemToCancelBottom.spriteId);
			}
			bottomDecorationSprites[index - 1].color = _ItemToCancelBottom.color;
			bottomDecorationSprites[index - 1].gameObject.SetActive(true);
		}
		else
		{
			// The slot is hidden because a preview may have shown an item there.
			bottomDecorationSprites[index - 1].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Middle-slot version of CancelViewBottom.
	/// </summary>
	public void CancelViewMiddle(int index)
	{
		if (middleDecorationEquiped[index - 1] != string.Empty)
		{
			Item _ItemToCancelMiddle = StoreManager.Instance.middleDecorationItems.Find((Item item) => item.id == middleDecorationEquiped[index - 1]);
			if (_ItemToCancelMiddle.animated)
			{
				middleDecorationAnimators[index - 1].Play(_ItemToCancelMiddle.spriteId);
				middleDecorationAnimators[index - 1].enabled = true;
			}
			else
			{
				middleDecorationAnimators[index - 1].enabled = false;
				middleDecorationSprites[index - 1].SetSprite(_ItemToCancelMiddle.spriteId);
			}
			middleDecorationSprites[index - 1].color = _ItemToCancelMiddle.color;
			middleDecorationSprites[index - 1].gameObject.SetActive(true);
		}
		else
		{
			middleDecorationSprites[index - 1].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Top-slot version of CancelViewBottom.
	/// </summary>
	public void CancelViewTop()
	{
		if (topDecorationEquiped != string.Empty)
		{
			Item _ItemToCancelTop = StoreManager.Instance.topDecorationItems.Find((Item item) => item.id == topDecorationEquiped);
			if (_ItemToCancelTop.animated)
			{
				topDecorationAnimator.Play(_ItemToCancelTop.spriteId);
				topDecorationAnimator.enabled = true;
			}
			else
			{
				topDecorationAnimator.enabled = false;
				topDecorationSprite.SetSprite(_ItemToCancelTop.spriteId);
			}
			topDecorationSprite.color = _ItemToCancelTop.color;
			topDecorationSprite.gameObject.SetActive(true);
		}
		else
		{
			topDecorationSprite.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Unlike the slot versions, it has no empty branch and always redraws from
	/// floorDecorationEquiped, including showing or hiding the carpet.
	/// </summary>
	public void CancelViewFloor()
	{
		Item _ItemToCancelFloor = StoreManager.Instance.floorDecorationItems.Find((Item item) => item.id == floorDecorationEquiped);
		floorDecorationSprite.SetSprite(_ItemToCancelFloor.spriteId);
		floorDecorationSprite.color = _ItemToCancelFloor.color;
		floorDecorationSprite.gameObject.SetActive(true);
		if (_ItemToCancelFloor.carpet != null)
		{
			carpet.SetSprite(_ItemToCancelFloor.carpet);
			carpet.gameObject.SetActive(true);
		}
		else
		{
			carpet.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Redraws the equipped wallpaper from wallpaperDecorationEquiped; the temp layer set by
	/// ViewWallpaper is left as it is.
	/// </summary>
	public void CancelViewWallpaper()
	{
		Item _ItemToCancelWallpaper = StoreManager.Instance.wallpaperDecorationItems.Find((Item item) => item.id == wallpaperDecorationEquiped);
		wallpaperDecorationSprite.SetSprite(_ItemToCancelWallpaper.spriteId);
		wallpaperDecorationSprite.color = _ItemToCancelWallpaper.color;
		wallpaperDecorationSprite.gameObject.SetActive(true);
	}

	/// <summary>
	/// Previews item in bottom slot index without touching the saved key, inventory or
	/// bottomDecorationEquiped. Stars shift by the difference: if the equipped item has luxury 2
	/// and the preview has 5, stars go -2 then +5, a net +3. If the slot is empty, the preview's
	/// luxury is only added.
	/// </summary>
	public void ViewBottom(int index, Item item)
	{
		if (bottomDecorationEquiped[index - 1] != string.Empty)
		{
			// The luxury removed comes from the stored id's store entry, not from the GUI state
			// that ChangeBottom uses.
			Item _ItemToViewBottom = StoreManager.Instance.bottomDecorationItems.Find((Item itemFind) => itemFind.id == bottomDecorationEquiped[index - 1]);
			GameManager.Instance.stars -= _ItemToViewBottom.luxury;
		}
		GameManager.Instance.stars += item.luxury;
		GuiManager.Instance.UpdateStars();
		// The smoke is placed as in ChangeBottom, and the SmokePoof sound also plays for a
		// preview.
		GuiManager.Instance.smokeAnimator.transform.position = new Vector3(bottomDecorationSprites[index - 1].transform.position.x, bottomDecorationSprites[index - 1].transform.position.y + 0.1f, -0.1f);
		GuiManager.Instance.smokeAnimator.Play();
		SoundManager.PlaySFX("SmokePoof", false, 0f, GameManager.Instance.sound);
		if (item.animated)
		{
			Debug.Log("ANIMADO" + item.name);
			bottomDecorationAnimators[index - 1].Play(item.spriteId);
			bottomDecorationAnimators[index - 1].enabled = true;
		}
		else
		{
			bottomDecorationAnimators[index - 1].enabled = false;
			bottomDecorationSprites[index - 1].SetSprite(item.spriteId);
		}
		bottomDecorationSprites[index - 1].color = item.color;
		bottomDecorationSprites[index - 1].gameObject.SetActive(true);
	}

	/// <summary>
	/// Middle-slot version of ViewBottom, with the same star arithmetic.
	/// </summary>
	public void ViewMiddle(int index, Item item)
	{
		if (middleDecorationEquiped[index - 1] != string.Empty)
		{
			Item _ItemToViewMiddle = StoreManager.Instance.middleDecorationItems.Find((Item itemFind) => itemFind.id == middleDecorationEquiped[index - 1]);
			GameManager.Instance.stars -= _ItemToViewMiddle.luxury;
		}
		Debug.Log("LUXOOO: " + item.luxury);
		GameManager.Instance.stars += item.luxury;
		GuiManager.Instance.UpdateStars();
		GuiManager.Instance.smokeAnimator.transform.position = new Vector3(middleDecorationSprites[index - 1].transform.position.x, middleDecorationSprites[index - 1].transform.position.y + 0.1f, -0.1f);
		GuiManager.Instance.smokeAnimator.Play();
		SoundManager.PlaySFX("SmokePoof", false, 0f, GameManager.Instance.sound);
		if (item.animated)
		{
			Debug.Log("ANIMADO" + item.name);
			middleDecorationAnimators[index - 1].Play(item.spriteId);
			middleDecorationAnimators[index - 1].enabled = true;
		}
		else
		{
			middleDecorationAnimators[index - 1].enabled = false;
			middleDecorationSprites[index - 1].SetSprite(item.spriteId);
		}
		middleDecorationSprites[index - 1].color = item.color;
		middleDecorationSprites[index - 1].gameObject.SetActive(true);
	}

	/// <summary>
	/// Top-slot version of ViewBottom.
	/// </summary>
	public void ViewTop(Item item)
	{
		if (topDecorationEquiped != string.Empty)
		{
			Item _ItemToViewTop = StoreManager.Instance.topDecorationItems.Find((Item itemFind) => itemFind.id == topDecorationEquiped);
			GameManager.Instance.stars -= _ItemToViewTop.luxury;
		}
		GameManager.Instance.stars += item.luxury;
		GuiManager.Instance.UpdateStars();
		GuiManager.Instance.smokeAnimator.transform.position = new Vector3(topDecorationSprite.transform.position.x, topDecorationSprite.transform.position.y + 0.1f, -0.1f);
		GuiManager.Instance.smokeAnimator.Play();
		SoundManager.PlaySFX("SmokePoof", false, 0f, GameManager.Instance.sound);
		if (item.animated)
		{
			Debug.Log("ANIMADO" + item.name);
			topDecorationAnimator.Play(item.spriteId);
			topDecorationAnimator.enabled = true;
		}
		else
		{
			topDecorationAnimator.enabled = false;
			topDecorationSprite.SetSprite(item.spriteId);
		}
		topDecorationSprite.color = item.color;
		topDecorationSprite.gameObject.SetActive(true);
	}

	/// <summary>
	/// Previews a floor covering. There is no empty check, so it always subtracts the luxury of the
	/// item found for floorDecorationEquiped before adding the preview's luxury.
	/// </summary>
	public void ViewFloor(Item item)
	{
		Item _ItemToViewFloor = StoreManager.Instance.floorDecorationItems.Find((Item itemFind) => itemFind.id == floorDecorationEquiped);
		GameManager.Instance.stars -= _ItemToViewFloor.luxury;
		GameManager.Instance.stars += item.luxury;
		GuiManager.Instance.UpdateStars();
		// Only the parent of element 0 is moved, to 0.1 units above the floor sprite at z -0.1.
		GuiManager.Instance.smokesFloorAnimator[0].transform.parent.position = new Vector3(floorDecorationSprite.transform.position.x, floorDecorationSprite.transform.position.y + 0.1f, -0.1f);
		// Plays elements 0..6, so smokesFloorAnimator needs at least seven entries.
		for (int i = 0; i < 7; i++)
		{
			GuiManager.Instance.smokesFloorAnimator[i].Play();
		}
		SoundManager.PlaySFX("SmokePoof", false, 0f, GameManager.Instance.sound);
		floorDecorationSprite.SetSprite(item.spriteId);
		floorDecorationSprite.color = item.color;
		floorDecorationSprite.gameObject.SetActive(true);
		// The carpet follows the previewed item, and CancelViewFloor sets it back from the stored
		// id.
		if (item.carpet != null)
		{
			carpet.SetSprite(item.carpet);
			carpet.gameObject.SetActive(true);
		}
		else
		{
			carpet.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Previews a wallpaper with a roller reveal. The new wallpaper goes on the main sprite and the
	/// equipped one on the temp sprite; the main sprite's width drops to 0 and grows to 1000 over
	/// one second while the roller moves from x -1.77 to 1.77. Stars shift by the luxury
	/// difference, as in ViewFloor.
	/// </summary>
	public void ViewWallpaper(Item item)
	{
		Item _ItemToViewWallpaper = StoreManager.Instance.wallpaperDecorationItems.Find((Item itemFind) => itemFind.id == wallpaperDecorationEquiped);
		GameManager.Instance.stars -= _ItemToViewWallpaper.luxury;
		GameManager.Instance.stars += item.luxury;
		GuiManager.Instance.UpdateStars();
		wallpaperDecorationSprite.SetSprite(item.spriteId);
		wallpaperDecorationSprite.color = item.color;
		wallpaperDecorationSprite.gameObject.SetActive(true);
		// The temp layer keeps the old wallpaper visible while the main sprite is still narrow.
		wallpaperDecorationTempSprite.SetSprite(_ItemToViewWallpaper.spriteId);
		wallpaperDecorationTempSprite.color = _ItemToViewWallpaper.color;
		wallpaperDecorationTempSprite.gameObject.SetActive(true);
		// The roller's height follows this floor's local y plus 0.8, so it runs along the
		// wallpaper of whichever floor is previewed.
		GuiManager.Instance.painterRoller.localPosition = new Vector3(-1.77f, transform.localPosition.y + 0.8f, -0.1f);
		// Zero width hides the new wallpaper before the tween, and the height stays at 400
		// throughout.
		wallpaperDecorationSprite.dimensions = new Vector2(0f, 400f);
		// HOTween looks up the property by the name "dimensions", so that string must match the
		// sprite's property; both tweens last one second and so run together.
		HOTween.To(wallpaperDecorationSprite, 1f, new TweenParms().Prop("dimensions", new Vector2(1000f, 400f)));
		HOTween.To(GuiManager.Instance.painterRoller, 1f, new TweenParms().Prop("localPosition", new Vector3(1.77f, transform.localPosition.y + 0.8f, -0.1f)));
	}
}

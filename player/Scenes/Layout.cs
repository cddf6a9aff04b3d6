// The scene layouts' shared helpers, and the one place that registers every scene group.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Layout
{
	public static void RegisterAll()
	{
		OpeningScenes.Register();
		StartScenes.Register();
		MainMenuScene.Register();
		IntroScene.Register();
		KateScene.Register();
		HubScene.Register();
		CharlieScene.Register();
		HomesteadScene.Register();
		FacilityScene.Register();
		MountainsScene.Register();
		ForestScenes.Register();
		HauntedScenes.Register();
	}

	public static GameObject Obj(string name, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	public static GameObject At(GameObject go, float x, float y, float z, float yaw = 0f)
	{
		go.transform.position = new Vector3(x, y, z);
		go.transform.eulerAngles = new Vector3(0f, yaw, 0f);
		return go;
	}

	public static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	// Anything drawn: a MeshRenderer with a material.
	public static GameObject Shown(string name, GameObject parent, params Type[] types)
	{
		GameObject go = Obj(name, parent, typeof(MeshRenderer));
		go.renderer.material = new Material(Shader.Find("Diffuse"));
		foreach (Type t in types)
			go.AddComponent(t);
		return go;
	}

	// A menu item: a Renderer with a material, a BoxCollider and the item's script.
	public static T Item<T>(string name, GameObject parent) where T : Component
	{
		return Shown(name, parent, typeof(BoxCollider), typeof(T)).GetComponent<T>();
	}

	public static TextMesh Text(string name, GameObject parent, string text = "")
	{
		TextMesh mesh = Shown(name, parent, typeof(TextMesh)).GetComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	// A trigger volume with its script, on the Ignore Raycast layer (out of the interaction ray and Slender's line of sight).
	public static T Trigger<T>(string name, GameObject parent, Vector3 position, Vector3 size) where T : Component
	{
		GameObject go = Obj(name, parent, typeof(BoxCollider), typeof(T));
		go.transform.position = position;
		go.layer = 2;
		go.collider.isTrigger = true;
		((BoxCollider)go.collider).size = size;
		return go.GetComponent<T>();
	}

	// "GUITextCam" with the ten TextMesh lines that GUIManager writes.
	public static GameObject TextCam(params Type[] types)
	{
		GameObject cam = Obj("GUITextCam", null, types);
		foreach (string line in new[] { "lower_center_2", "lower_center", "lower_left", "lower_right", "middle_center", "middle_left",
			"middle_right", "upper_center", "upper_left", "upper_right" })
			Text(line, cam);
		return cam;
	}

	// Slender (his AI of that type) with the children his scripts find, placed after them so that they come along, and the
	// probe his AI tests its moves with.
	public static SlenderMan Slender(Type ai, float x, float y, float z)
	{
		GameObject slender = Obj("SlenderMan", null, typeof(CharacterController));
		slender.GetComponent<CharacterController>().center = Vector3.up;
		Obj("Slender", slender, typeof(Animation), typeof(SkinnedMeshRenderer)).renderer.material = new Material(Shader.Find("Diffuse"));
		Shown("Distortion", slender);
		Obj("TentacleController", slender);
		At(slender, x, y, z);
		Shown("Testing Object", null, typeof(NavMeshAgent), typeof(GenericNavmeshAgentController), typeof(TestingObject));
		return (SlenderMan)slender.AddComponent(ai);
	}

	// A chaser's model, whose clips send the AIAnimationEvents, and the head the player's camera is held to.
	public static AIAnimationEvents ChaserMesh(GameObject chaser)
	{
		GameObject mesh = Shown("ChaserMesh", chaser, typeof(Animation), typeof(AIAnimationEvents));
		Obj("Chaser_Rig:Head_Joint", Obj("Chaser_Rig:Neck_Joint", mesh)).transform.localPosition = new Vector3(0f, 1.7f, 0f);
		return mesh.GetComponent<AIAnimationEvents>();
	}

	// An option row of a menu page: its value, its selector and two arrows (left, right) that share them.
	public static T Row<T>(string name, GameObject page) where T : optionsmenu_base
	{
		TextMesh value = Text(name + " Value", page);
		Renderer selector = Shown(name + " Selector", page).renderer;
		T left = Item<T>(name + " Left", page);
		T right = Item<T>(name + " Right", page);
		left.textmesh = right.textmesh = value;
		left.Selector = right.Selector = selector;
		left.pair = right;
		right.pair = left;
		right.dir = true;
		return right;
	}

	// A slider (knob on a bar) and its two arrows; returns the right arrow.
	public static optionsmenu_gamma GammaRow(GameObject page, Camera guiCam)
	{
		slider_gamma slider = Add<slider_gamma>("Gamma Slider", page);
		slider.slider = Shown("Knob", slider.gameObject).transform;
		slider.guiCAM = guiCam;
		optionsmenu_gamma left = Item<optionsmenu_gamma>("Gamma Left", page);
		optionsmenu_gamma right = Item<optionsmenu_gamma>("Gamma Right", page);
		left.SliderSettings = right.SliderSettings = slider;
		left.Slider = right.Slider = slider.slider.gameObject;
		right.dir = true;
		return right;
	}

	// GamePad control of a page; every list assigned (Unity gives empty lists).
	public static T Pad<T>(GameObject go, menu_base[] items, menu_base[] tabs = null, optionsmenu_base[] options = null) where T : GamePadMenuControl
	{
		T pad = go.AddComponent<T>();
		pad.MenuOptions = new List<menu_base>(items);
		pad.Tabs = new List<menu_base>(tabs ?? new menu_base[0]);
		pad.Options = new List<optionsmenu_base>(options ?? new optionsmenu_base[0]);
		return pad;
	}

	public static GamePadMenuControl Pad(GameObject go, menu_base[] items, menu_base[] tabs = null, optionsmenu_base[] options = null)
	{
		return Pad<GamePadMenuControl>(go, items, tabs, options);
	}
}

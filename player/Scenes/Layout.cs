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
		// The gameplay levels (4-8, 10-15) register here as their issues add them.
	}

	public static GameObject Obj(string name, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent, params Type[] more) where T : Component
	{
		GameObject go = Obj(name, parent, more);
		return go.AddComponent<T>();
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

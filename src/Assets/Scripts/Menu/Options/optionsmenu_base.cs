/*
 * Shared behaviour for one arrow of a cycling option. Start loads the selector textures and finds
 * the sibling Hoverer. Hover swaps the selector texture and lines the Hoverer up with this row. A
 * click steps currentSelection with wraparound, copies it to the paired arrow and shows the label.
 * Subclasses call base.Start first and then overwrite options and currentSelection from
 * SaveManager, so the label set here is replaced.
 */
using UnityEngine;

public class optionsmenu_base : menu_base
{
	public TextMesh textmesh;
	/// <summary>
	/// True makes a click step forward through options; false steps back.
	/// </summary>
	public bool dir;
	public bool reverse;
	/// <summary>
	/// The other arrow of the same setting; each click copies the new index to it so both stay in
	/// step.
	/// </summary>
	public optionsmenu_base pair;
	public Renderer Selector;
	protected GameObject hoverer;
	protected Texture SLeft;
	protected Texture SRight;
	protected Texture S;

	public int currentSelection;
	protected string[] options = new string[] {"OFF","ON"};

	protected void Start()
	{
		S = Selector.material.GetTexture("_MainTex");
		SLeft = Resources.Load("Textures/Menu/selector_left", typeof(Texture)) as Texture;
		SRight = Resources.Load("Textures/Menu/selector_right", typeof(Texture)) as Texture;
		if (transform.parent.FindChild("Hoverer"))
			hoverer = transform.parent.FindChild("Hoverer").gameObject;
		if (textmesh != null)
			textmesh.text = options[currentSelection];
	}

	public override void OnMouseOver()
	{
		if(!hovered)
		{
			if (Selector != null)
			{
				// Uses the right texture when exactly one of dir and reverse is true, e.g. dir
				// true and reverse false.
				if (dir && reverse == false || !dir && reverse == true)
					Selector.material.SetTexture("_MainTex", SRight);
				else
					Selector.material.SetTexture("_MainTex", SLeft);
			}
			hovered = true;
			if (hoverer != null)
				hoverer.transform.localPosition = new Vector3(hoverer.transform.localPosition.x, transform.localPosition.y, hoverer.transform.localPosition.z);
		}
	}

	public override void OnMouseExit()
	{
		if(hovered)
		{
			if (Selector != null)
				Selector.material.SetTexture("_MainTex", S);
			hovered = false;
		}
	}

	public override void OnMouseDown()
	{
		if (dir)
			currentSelection ++;
		else
			currentSelection --;
		
		// Wraps both ways: with two options, 1 forward becomes 0 and 0 backward becomes 1.
		if (currentSelection >= options.Length)
			currentSelection = 0;
		else if (currentSelection < 0)
			currentSelection = options.Length-1;

		pair.currentSelection = currentSelection;
		textmesh.text = options[currentSelection];

	}


}

/*
 * Concrete animal view that connects four AnimalViewModel properties to change handlers during
 * Bind, each behind its own inspector toggle. The handlers are empty here, so subclasses override
 * only the ones they need.
 */
using System;
using UnityEngine;

public class AnimalViewViewBase: AnimalViewBase
{
	#region BindPosition
	/// <summary>
	/// Each _BindX flag defaults to true. Clearing one makes Bind skip that property, so this class
	/// never hooks up its XChanged handler.
	/// </summary>
	[UFToggleGroup("Position")]
	[UFRequireInstanceMethod("PositionChanged")]
	[HideInInspector]
	#endregion
	public bool _BindPosition = true;
	#region BindIsLive
	[UFToggleGroup("IsLive")]
	[UFRequireInstanceMethod("IsLiveChanged")]
	[HideInInspector]
	#endregion
	public bool _BindIsLive = true;
	#region BindChecked
	[UFToggleGroup("Checked")]
	[UFRequireInstanceMethod("CheckedChanged")]
	[HideInInspector]
	#endregion
	public bool _BindChecked = true;
	#region BindTypeCode
	[UFToggleGroup("TypeCode")]
	[UFRequireInstanceMethod("TypeCodeChanged")]
	[HideInInspector]
	#endregion
	public bool _BindTypeCode = true;
	
	public override ViewModel CreateModel()
	{
		return RequestViewModel(GameManager.Container.Resolve<AnimalController>());
	}
	
	public virtual void PositionChanged(Position value){}
	
	public virtual void IsLiveChanged(bool value){}
	
	public virtual void CheckedChanged(bool value){}
	
	public virtual void TypeCodeChanged(int value){}
	
	public override void Bind()
	{
		base.Bind();


		if (this._BindPosition)
		{
			// this.Animal casts ViewModelObject, so Bind needs an AnimalViewModel to be assigned
			// already.
			this.BindProperty(this.Animal._PositionProperty, this.PositionChanged);
		}
		if (this._BindIsLive)
		{
			this.BindProperty(this.Animal._IsLiveProperty, this.IsLiveChanged);
		}
		if (this._BindChecked)
		{
			this.BindProperty(this.Animal._CheckedProperty, this.CheckedChanged);
		}
		if (this._BindTypeCode)
		{
			this.BindProperty(this.Animal._TypeCodeProperty, this.TypeCodeChanged);
		}
	}
}

/*
 * Defines what each ad provider component offers: a name, and for banners, icons, a list view,
 * cut-in and finish views, an enable check plus show or hide calls, with setupAD taking the icon
 * size.
 */
using UnityEngine;
using System;

public abstract class IShowAD : MonoBehaviour
{
	abstract public string ADName();

	abstract public bool enableShowBanner();
	abstract public void showBanner();
	abstract public void hideBanner();

	abstract public bool enableShowIcons();
	abstract public void showIcons();
	abstract public void hideIcons();
	
	abstract public bool enableShowListView();
	abstract public void showListView();

	abstract public bool enableShowCutinView();
	abstract public void showCutinView(Action viewSuccessCallBack,Action viewEndCallBack);

	abstract public bool enableShowFinishView();
	abstract public void showFinishView(Action viewSuccessCallBack,Action viewEndCallBack);

	abstract public void setupAD( int iconSize );
}

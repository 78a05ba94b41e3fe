/*
 * Adds nothing to LoadingAnimation: it only shows, tracks progress and hides itself.
 */
using UnityEngine;

public class StaticLoading : LoadingAnimation {

}

/*
 * When the scene starts, appends a fixed list of 242 hard-coded positions to the shared
 * player.recordingMovementList, but only if the Player_PC found in the scene has playingBack set.
 * Positions are added in the order written, so the first line becomes the earliest entry of this
 * batch and the last line the final one. Update is empty, so after Start this component does no
 * further work.
 */
using UnityEngine;

/// <summary>
/// All of this component's effect happens once, in Start; it keeps no data of its own beyond the
/// player reference.
/// </summary>
public class RecordedPlayerMovement : MonoBehaviour 
{
    /// <summary>
    /// Public, but Start overwrites it with the scene lookup, so any value set in the Inspector is
    /// replaced.
    /// </summary>
    public Player_PC player;

    // Use this for initialization
    void Start ()
    {
		// FindObjectOfType returns one active Player_PC. The as-cast gives null if none is found,
		// and the playingBack check on the next line needs a non-null player.
		player = FindObjectOfType( typeof( Player_PC ) ) as Player_PC;
		// When not playing back, nothing is added, so the list is left exactly as other code left
		// it.
		if ( player.playingBack == false )
		{
			return;
		}

	// GOES HERE
		player.recordingMovementList.Add( new Vector3(-16.29162f, -0.9419789f, -34.74192f) );
		// The first three entries share x and z and differ only in y. Here y changes from
		// -0.9419789 to -0.9498272, and the next entry settles at -1.003647.
		player.recordingMovementList.Add( new Vector3(-16.29162f, -0.9498272f, -34.74192f) );
		player.recordingMovementList.Add( new Vector3(-16.29162f, -1.003647f, -34.74192f) );
		// From this entry, x rises overall, from -16.26563 here to -12.31726 at the end, while z
		// first climbs.
		player.recordingMovementList.Add( new Vector3(-16.26563f, -1.003647f, -34.58819f) );
		player.recordingMovementList.Add( new Vector3(-16.26143f, -1.003647f, -34.56337f) );
		player.recordingMovementList.Add( new Vector3(-16.25739f, -1.003647f, -34.53944f) );
		player.recordingMovementList.Add( new Vector3(-16.25343f, -1.003647f, -34.51604f) );
		player.recordingMovementList.Add( new Vector3(-16.2488f, -1.003647f, -34.48864f) );
		player.recordingMovementList.Add( new Vector3(-16.24387f, -1.003647f, -34.4595f) );
		player.recordingMovementList.Add( new Vector3(-16.23978f, -1.003647f, -34.43526f) );
		player.recordingMovementList.Add( new Vector3(-16.23585f, -1.003647f, -34.41198f) );
		player.recordingMovementList.Add( new Vector3(-16.2315f, -1.003647f, -34.38628f) );
		player.recordingMovementList.Add( new Vector3(-16.22792f, -1.003647f, -34.36507f) );
		player.recordingMovementList.Add( new Vector3(-16.2172f, -1.003647f, -34.30165f) );
		player.recordingMovementList.Add( new Vector3(-16.21308f, -1.003647f, -34.27723f) );
		player.recordingMovementList.Add( new Vector3(-16.20936f, -1.003647f, -34.25523f) );
		player.recordingMovementList.Add( new Vector3(-16.20478f, -1.003647f, -34.22816f) );
		player.recordingMovementList.Add( new Vector3(-16.20129f, -1.003647f, -34.20762f) );
		// This step is larger than its neighbours: x changes by 0.06717 and z by 0.39515, against
		// roughly 0.0035 and 0.02 per step just before.
		player.recordingMovementList.Add( new Vector3(-16.13412f, -1.003647f, -33.81247f) );
		player.recordingMovementList.Add( new Vector3(-16.10886f, -1.003647f, -33.7068f) );
		player.recordingMovementList.Add( new Vector3(-16.09726f, -1.003647f, -33.66088f) );
		player.recordingMovementList.Add( new Vector3(-16.09011f, -1.003647f, -33.6336f) );
		player.recordingMovementList.Add( new Vector3(-16.08431f, -1.003647f, -33.61197f) );
		player.recordingMovementList.Add( new Vector3(-16.0585f, -1.003647f, -33.5172f) );
		player.recordingMovementList.Add( new Vector3(-16.03799f, -1.003647f, -33.45142f) );
		player.recordingMovementList.Add( new Vector3(-16.03091f, -1.003647f, -33.43102f) );
		player.recordingMovementList.Add( new Vector3(-16.00573f, -1.003647f, -33.36112f) );
		player.recordingMovementList.Add( new Vector3(-15.99523f, -1.003647f, -33.33779f) );
		player.recordingMovementList.Add( new Vector3(-15.98448f, -1.003647f, -33.31596f) );
		player.recordingMovementList.Add( new Vector3(-15.97322f, -1.003647f, -33.29575f) );
		player.recordingMovementList.Add( new Vector3(-15.9662f, -1.003647f, -33.28463f) );
		player.recordingMovementList.Add( new Vector3(-15.95528f, -1.003647f, -33.26846f) );
		player.recordingMovementList.Add( new Vector3(-15.94501f, -1.003647f, -33.25469f) );
		player.recordingMovementList.Add( new Vector3(-15.93544f, -1.003647f, -33.24292f) );
		player.recordingMovementList.Add( new Vector3(-15.92572f, -1.003647f, -33.23177f) );
		player.recordingMovementList.Add( new Vector3(-15.91452f, -1.003647f, -33.21979f) );
		player.recordingMovementList.Add( new Vector3(-15.90174f, -1.003647f, -33.20708f) );
		player.recordingMovementList.Add( new Vector3(-15.88783f, -1.003647f, -33.1943f) );
		player.recordingMovementList.Add( new Vector3(-15.87431f, -1.003647f, -33.18284f) );
		player.recordingMovementList.Add( new Vector3(-15.85681f, -1.003647f, -33.16905f) );
		player.recordingMovementList.Add( new Vector3(-15.83848f, -1.003647f, -33.15586f) );
		player.recordingMovementList.Add( new Vector3(-15.82131f, -1.003647f, -33.14455f) );
		player.recordingMovementList.Add( new Vector3(-15.80474f, -1.003647f, -33.13446f) );
		player.recordingMovementList.Add( new Vector3(-15.78206f, -1.003647f, -33.12165f) );
		player.recordingMovementList.Add( new Vector3(-15.75245f, -1.003647f, -33.10654f) );
		player.recordingMovementList.Add( new Vector3(-15.73451f, -1.003647f, -33.09855f) );
		player.recordingMovementList.Add( new Vector3(-15.7161f, -1.003647f, -33.09101f) );
		player.recordingMovementList.Add( new Vector3(-15.69367f, -1.003647f, -33.08258f) );
		player.recordingMovementList.Add( new Vector3(-15.67277f, -1.003647f, -33.07557f) );
		player.recordingMovementList.Add( new Vector3(-15.654f, -1.003647f, -33.06993f) );
		player.recordingMovementList.Add( new Vector3(-15.62755f, -1.003647f, -33.06278f) );
		// At indices 51 and 52, y dips slightly, to -1.004686 and -1.005439, and returns to
		// -1.003647 at index 53.
		player.recordingMovementList.Add( new Vector3(-15.58543f, -1.004686f, -33.05309f) );
		player.recordingMovementList.Add( new Vector3(-15.5649f, -1.005439f, -33.04836f) );
		player.recordingMovementList.Add( new Vector3(-15.54379f, -1.003647f, -33.0435f) );
		player.recordingMovementList.Add( new Vector3(-15.52282f, -1.003647f, -33.04105f) );
		player.recordingMovementList.Add( new Vector3(-15.50104f, -1.003647f, -33.03904f) );
		player.recordingMovementList.Add( new Vector3(-15.48251f, -1.003647f, -33.03779f) );
		player.recordingMovementList.Add( new Vector3(-15.45515f, -1.003647f, -33.0365f) );
		// Index 58 holds the highest z in the list, -33.03616. From the next entry on, z falls
		// again while x keeps rising.
		player.recordingMovementList.Add( new Vector3(-15.4361f, -1.003647f, -33.03616f) );
		player.recordingMovementList.Add( new Vector3(-15.41525f, -1.003647f, -33.03619f) );
		player.recordingMovementList.Add( new Vector3(-15.39531f, -1.003647f, -33.03663f) );
		player.recordingMovementList.Add( new Vector3(-15.37234f, -1.003647f, -33.03757f) );
		player.recordingMovementList.Add( new Vector3(-15.34856f, -1.003647f, -33.03903f) );
		player.recordingMovementList.Add( new Vector3(-15.32971f, -1.003647f, -33.04057f) );
		player.recordingMovementList.Add( new Vector3(-15.30379f, -1.003647f, -33.04307f) );
		player.recordingMovementList.Add( new Vector3(-15.28034f, -1.003647f, -33.04583f) );
		player.recordingMovementList.Add( new Vector3(-15.25764f, -1.003647f, -33.0489f) );
		player.recordingMovementList.Add( new Vector3(-15.23671f, -1.003647f, -33.05209f) );
		player.recordingMovementList.Add( new Vector3(-15.2173f, -1.003647f, -33.05534f) );
		player.recordingMovementList.Add( new Vector3(-15.19514f, -1.003647f, -33.05935f) );
		player.recordingMovementList.Add( new Vector3(-15.17552f, -1.003647f, -33.0632f) );
		player.recordingMovementList.Add( new Vector3(-15.15711f, -1.003647f, -33.06705f) );
		player.recordingMovementList.Add( new Vector3(-15.13347f, -1.003647f, -33.07229f) );
		player.recordingMovementList.Add( new Vector3(-15.11377f, -1.003647f, -33.07694f) );
		player.recordingMovementList.Add( new Vector3(-15.09677f, -1.003647f, -33.08117f) );
		// Around here, consecutive entries differ by about 0.02 in x and 0.005 in z. The gaps vary
		// from step to step, so equal index spacing does not mean equal distance.
		player.recordingMovementList.Add( new Vector3(-15.07694f, -1.003647f, -33.08629f) );
		player.recordingMovementList.Add( new Vector3(-15.05676f, -1.003647f, -33.09174f) );
		player.recordingMovementList.Add( new Vector3(-15.03418f, -1.003647f, -33.09809f) );
		player.recordingMovementList.Add( new Vector3(-15.01745f, -1.003647f, -33.10301f) );
		player.recordingMovementList.Add( new Vector3(-14.99838f, -1.003647f, -33.10879f) );
		player.recordingMovementList.Add( new Vector3(-14.97791f, -1.003647f, -33.11521f) );
		player.recordingMovementList.Add( new Vector3(-14.95477f, -1.003647f, -33.12272f) );
		player.recordingMovementList.Add( new Vector3(-14.93412f, -1.003647f, -33.12967f) );
		player.recordingMovementList.Add( new Vector3(-14.91502f, -1.003647f, -33.1363f) );
		player.recordingMovementList.Add( new Vector3(-14.89665f, -1.003647f, -33.14285f) );
		player.recordingMovementList.Add( new Vector3(-14.87507f, -1.003647f, -33.15075f) );
		player.recordingMovementList.Add( new Vector3(-14.8577f, -1.003647f, -33.15729f) );
		player.recordingMovementList.Add( new Vector3(-14.83934f, -1.003647f, -33.16436f) );
		player.recordingMovementList.Add( new Vector3(-14.81997f, -1.003647f, -33.17199f) );
		player.recordingMovementList.Add( new Vector3(-14.79883f, -1.003647f, -33.1805f) );
		player.recordingMovementList.Add( new Vector3(-14.78177f, -1.003647f, -33.18755f) );
		player.recordingMovementList.Add( new Vector3(-14.76337f, -1.003647f, -33.1953f) );
		player.recordingMovementList.Add( new Vector3(-14.74476f, -1.003647f, -33.2033f) );
		player.recordingMovementList.Add( new Vector3(-14.72342f, -1.003647f, -33.21266f) );
		player.recordingMovementList.Add( new Vector3(-14.70667f, -1.003647f, -33.22017f) );
		player.recordingMovementList.Add( new Vector3(-14.68819f, -1.003647f, -33.22859f) );
		player.recordingMovementList.Add( new Vector3(-14.66617f, -1.003647f, -33.23882f) );
		player.recordingMovementList.Add( new Vector3(-14.64534f, -1.003647f, -33.24869f) );
		player.recordingMovementList.Add( new Vector3(-14.62865f, -1.003647f, -33.25676f) );
		player.recordingMovementList.Add( new Vector3(-14.60991f, -1.003647f, -33.26595f) );
		player.recordingMovementList.Add( new Vector3(-14.59241f, -1.003647f, -33.27465f) );
		player.recordingMovementList.Add( new Vector3(-14.57146f, -1.003647f, -33.28522f) );
		player.recordingMovementList.Add( new Vector3(-14.55556f, -1.003647f, -33.29337f) );
		player.recordingMovementList.Add( new Vector3(-14.5358f, -1.003647f, -33.30361f) );
		player.recordingMovementList.Add( new Vector3(-14.52038f, -1.003647f, -33.31171f) );
		player.recordingMovementList.Add( new Vector3(-14.50248f, -1.003647f, -33.32121f) );
		player.recordingMovementList.Add( new Vector3(-14.48701f, -1.003647f, -33.32951f) );
		player.recordingMovementList.Add( new Vector3(-14.47103f, -1.003647f, -33.33818f) );
		player.recordingMovementList.Add( new Vector3(-14.45023f, -1.003647f, -33.34957f) );
		player.recordingMovementList.Add( new Vector3(-14.42865f, -1.003647f, -33.36155f) );
		// This step is about twice the size of the steps on either side: x moves by 0.0478,
		// against about 0.022 before and 0.024 after.
		player.recordingMovementList.Add( new Vector3(-14.38085f, -1.003647f, -33.38842f) );
		player.recordingMovementList.Add( new Vector3(-14.35676f, -1.003647f, -33.40234f) );
		player.recordingMovementList.Add( new Vector3(-14.34007f, -1.003647f, -33.41211f) );
		player.recordingMovementList.Add( new Vector3(-14.32479f, -1.003647f, -33.42112f) );
		player.recordingMovementList.Add( new Vector3(-14.31045f, -1.003647f, -33.42965f) );
		player.recordingMovementList.Add( new Vector3(-14.29601f, -1.003647f, -33.4383f) );
		player.recordingMovementList.Add( new Vector3(-14.27905f, -1.003647f, -33.44853f) );
		player.recordingMovementList.Add( new Vector3(-14.26451f, -1.003647f, -33.45737f) );
		player.recordingMovementList.Add( new Vector3(-14.24957f, -1.003647f, -33.46652f) );
		player.recordingMovementList.Add( new Vector3(-14.23405f, -1.003647f, -33.47609f) );
		player.recordingMovementList.Add( new Vector3(-14.21421f, -1.003647f, -33.4884f) );
		player.recordingMovementList.Add( new Vector3(-14.19984f, -1.003647f, -33.4974f) );
		player.recordingMovementList.Add( new Vector3(-14.18491f, -1.003647f, -33.50681f) );
		player.recordingMovementList.Add( new Vector3(-14.17043f, -1.003647f, -33.51599f) );
		player.recordingMovementList.Add( new Vector3(-14.15598f, -1.003647f, -33.52522f) );
		player.recordingMovementList.Add( new Vector3(-14.13614f, -1.003647f, -33.53796f) );
		// Indices 126 to 129 hold another small dip in y, down to -1.005101 at index 128, before y
		// returns to -1.003647 at index 130.
		player.recordingMovementList.Add( new Vector3(-14.12205f, -1.003804f, -33.54707f) );
		player.recordingMovementList.Add( new Vector3(-14.10347f, -1.004283f, -33.5591f) );
		player.recordingMovementList.Add( new Vector3(-14.08286f, -1.005101f, -33.57244f) );
		player.recordingMovementList.Add( new Vector3(-14.06544f, -1.003782f, -33.58397f) );
		player.recordingMovementList.Add( new Vector3(-14.05188f, -1.003647f, -33.59299f) );
		player.recordingMovementList.Add( new Vector3(-14.03789f, -1.003647f, -33.60236f) );
		player.recordingMovementList.Add( new Vector3(-14.02384f, -1.003647f, -33.61181f) );
		player.recordingMovementList.Add( new Vector3(-14.00668f, -1.003647f, -33.62341f) );
		player.recordingMovementList.Add( new Vector3(-13.99268f, -1.003647f, -33.63295f) );
		player.recordingMovementList.Add( new Vector3(-13.97745f, -1.003647f, -33.64336f) );
		player.recordingMovementList.Add( new Vector3(-13.95305f, -1.003647f, -33.66015f) );
		player.recordingMovementList.Add( new Vector3(-13.9375f, -1.003647f, -33.67094f) );
		player.recordingMovementList.Add( new Vector3(-13.92384f, -1.003647f, -33.68047f) );
		player.recordingMovementList.Add( new Vector3(-13.91002f, -1.003647f, -33.69015f) );
		player.recordingMovementList.Add( new Vector3(-13.89519f, -1.003647f, -33.7006f) );
		player.recordingMovementList.Add( new Vector3(-13.88146f, -1.003647f, -33.71032f) );
		player.recordingMovementList.Add( new Vector3(-13.86528f, -1.003647f, -33.72182f) );
		player.recordingMovementList.Add( new Vector3(-13.85163f, -1.003647f, -33.73158f) );
		player.recordingMovementList.Add( new Vector3(-13.83013f, -1.003647f, -33.74702f) );
		player.recordingMovementList.Add( new Vector3(-13.80895f, -1.003647f, -33.76234f) );
		player.recordingMovementList.Add( new Vector3(-13.78989f, -1.003647f, -33.77622f) );
		player.recordingMovementList.Add( new Vector3(-13.76945f, -1.003647f, -33.7912f) );
		player.recordingMovementList.Add( new Vector3(-13.75612f, -1.003647f, -33.80102f) );
		player.recordingMovementList.Add( new Vector3(-13.74248f, -1.003647f, -33.81112f) );
		player.recordingMovementList.Add( new Vector3(-13.72499f, -1.003647f, -33.82413f) );
		player.recordingMovementList.Add( new Vector3(-13.71124f, -1.003647f, -33.83442f) );
		player.recordingMovementList.Add( new Vector3(-13.69423f, -1.003647f, -33.84718f) );
		player.recordingMovementList.Add( new Vector3(-13.68066f, -1.003647f, -33.85742f) );
		player.recordingMovementList.Add( new Vector3(-13.66563f, -1.003647f, -33.86881f) );
		player.recordingMovementList.Add( new Vector3(-13.65222f, -1.003647f, -33.87901f) );
		player.recordingMovementList.Add( new Vector3(-13.63841f, -1.003647f, -33.88956f) );
		player.recordingMovementList.Add( new Vector3(-13.6252f, -1.003647f, -33.89969f) );
		player.recordingMovementList.Add( new Vector3(-13.61099f, -1.003647f, -33.91063f) );
		player.recordingMovementList.Add( new Vector3(-13.59531f, -1.003647f, -33.92276f) );
		player.recordingMovementList.Add( new Vector3(-13.57933f, -1.003647f, -33.93517f) );
		player.recordingMovementList.Add( new Vector3(-13.56106f, -1.003647f, -33.94942f) );
		player.recordingMovementList.Add( new Vector3(-13.54722f, -1.003647f, -33.96028f) );
		player.recordingMovementList.Add( new Vector3(-13.53115f, -1.003647f, -33.97293f) );
		player.recordingMovementList.Add( new Vector3(-13.51762f, -1.003647f, -33.98363f) );
		player.recordingMovementList.Add( new Vector3(-13.50341f, -1.003647f, -33.99492f) );
		player.recordingMovementList.Add( new Vector3(-13.49019f, -1.003647f, -34.00545f) );
		player.recordingMovementList.Add( new Vector3(-13.47776f, -1.003647f, -34.01539f) );
		player.recordingMovementList.Add( new Vector3(-13.46097f, -1.003647f, -34.02887f) );
		player.recordingMovementList.Add( new Vector3(-13.44656f, -1.003647f, -34.04049f) );
		player.recordingMovementList.Add( new Vector3(-13.43309f, -1.003647f, -34.0514f) );
		player.recordingMovementList.Add( new Vector3(-13.42019f, -1.003647f, -34.06187f) );
		player.recordingMovementList.Add( new Vector3(-13.40771f, -1.003647f, -34.07205f) );
		player.recordingMovementList.Add( new Vector3(-13.3925f, -1.003647f, -34.0845f) );
		player.recordingMovementList.Add( new Vector3(-13.37963f, -1.003647f, -34.09507f) );
		// Another wider step: x moves by 0.03707 and z by 0.03055, against roughly 0.013 in x for
		// the steps around it.
		player.recordingMovementList.Add( new Vector3(-13.34256f, -1.003647f, -34.12562f) );
		player.recordingMovementList.Add( new Vector3(-13.30677f, -1.003647f, -34.15543f) );
		player.recordingMovementList.Add( new Vector3(-13.28781f, -1.003647f, -34.17137f) );
		player.recordingMovementList.Add( new Vector3(-13.2708f, -1.003647f, -34.18574f) );
		player.recordingMovementList.Add( new Vector3(-13.25448f, -1.003647f, -34.19959f) );
		player.recordingMovementList.Add( new Vector3(-13.24123f, -1.003647f, -34.21089f) );
		player.recordingMovementList.Add( new Vector3(-13.22612f, -1.003647f, -34.22381f) );
		player.recordingMovementList.Add( new Vector3(-13.21338f, -1.003647f, -34.23475f) );
		player.recordingMovementList.Add( new Vector3(-13.19833f, -1.003647f, -34.24772f) );
		player.recordingMovementList.Add( new Vector3(-13.18458f, -1.003647f, -34.25961f) );
		player.recordingMovementList.Add( new Vector3(-13.17172f, -1.003647f, -34.27077f) );
		player.recordingMovementList.Add( new Vector3(-13.15888f, -1.003647f, -34.28196f) );
		player.recordingMovementList.Add( new Vector3(-13.14426f, -1.003647f, -34.29473f) );
		player.recordingMovementList.Add( new Vector3(-13.13089f, -1.003647f, -34.30645f) );
		player.recordingMovementList.Add( new Vector3(-13.11799f, -1.003647f, -34.31781f) );
		player.recordingMovementList.Add( new Vector3(-13.10553f, -1.003647f, -34.3288f) );
		player.recordingMovementList.Add( new Vector3(-13.093f, -1.003647f, -34.3399f) );
		player.recordingMovementList.Add( new Vector3(-13.07828f, -1.003647f, -34.35298f) );
		player.recordingMovementList.Add( new Vector3(-13.06185f, -1.003647f, -34.36763f) );
		player.recordingMovementList.Add( new Vector3(-13.04592f, -1.003647f, -34.3819f) );
		player.recordingMovementList.Add( new Vector3(-13.0339f, -1.003647f, -34.39271f) );
		player.recordingMovementList.Add( new Vector3(-13.01927f, -1.003647f, -34.40591f) );
		player.recordingMovementList.Add( new Vector3(-13.00661f, -1.003647f, -34.41737f) );
		player.recordingMovementList.Add( new Vector3(-12.98982f, -1.003647f, -34.43261f) );
		player.recordingMovementList.Add( new Vector3(-12.97709f, -1.003647f, -34.44423f) );
		player.recordingMovementList.Add( new Vector3(-12.96513f, -1.003647f, -34.45517f) );
		player.recordingMovementList.Add( new Vector3(-12.95055f, -1.003647f, -34.46856f) );
		player.recordingMovementList.Add( new Vector3(-12.93854f, -1.003647f, -34.47962f) );
		// In this stretch, x rises by about 0.012 to 0.015 per entry and z falls by a similar
		// amount, so the path runs roughly diagonally in x and z.
		player.recordingMovementList.Add( new Vector3(-12.92605f, -1.003647f, -34.49116f) );
		player.recordingMovementList.Add( new Vector3(-12.91426f, -1.003647f, -34.50209f) );
		player.recordingMovementList.Add( new Vector3(-12.90097f, -1.003647f, -34.51444f) );
		player.recordingMovementList.Add( new Vector3(-12.8868f, -1.003647f, -34.52766f) );
		player.recordingMovementList.Add( new Vector3(-12.87267f, -1.003647f, -34.5409f) );
		player.recordingMovementList.Add( new Vector3(-12.8583f, -1.003647f, -34.55441f) );
		player.recordingMovementList.Add( new Vector3(-12.84612f, -1.003647f, -34.56588f) );
		player.recordingMovementList.Add( new Vector3(-12.83123f, -1.003647f, -34.57997f) );
		player.recordingMovementList.Add( new Vector3(-12.81747f, -1.003647f, -34.59304f) );
		player.recordingMovementList.Add( new Vector3(-12.80536f, -1.003647f, -34.60458f) );
		player.recordingMovementList.Add( new Vector3(-12.79091f, -1.003647f, -34.6184f) );
		player.recordingMovementList.Add( new Vector3(-12.77823f, -1.003647f, -34.63056f) );
		player.recordingMovementList.Add( new Vector3(-12.76308f, -1.003647f, -34.64514f) );
		player.recordingMovementList.Add( new Vector3(-12.75012f, -1.003647f, -34.65767f) );
		player.recordingMovementList.Add( new Vector3(-12.73339f, -1.003647f, -34.67388f) );
		player.recordingMovementList.Add( new Vector3(-12.72072f, -1.003647f, -34.68623f) );
		player.recordingMovementList.Add( new Vector3(-12.70693f, -1.003647f, -34.6997f) );
		player.recordingMovementList.Add( new Vector3(-12.69496f, -1.003647f, -34.71143f) );
		player.recordingMovementList.Add( new Vector3(-12.68217f, -1.003647f, -34.72401f) );
		player.recordingMovementList.Add( new Vector3(-12.66901f, -1.003647f, -34.73699f) );
		player.recordingMovementList.Add( new Vector3(-12.65508f, -1.003647f, -34.75077f) );
		player.recordingMovementList.Add( new Vector3(-12.64327f, -1.003647f, -34.76251f) );
		player.recordingMovementList.Add( new Vector3(-12.63081f, -1.003647f, -34.77493f) );
		player.recordingMovementList.Add( new Vector3(-12.61891f, -1.003647f, -34.78682f) );
		player.recordingMovementList.Add( new Vector3(-12.60459f, -1.003647f, -34.80119f) );
		player.recordingMovementList.Add( new Vector3(-12.59058f, -1.003647f, -34.81529f) );
		player.recordingMovementList.Add( new Vector3(-12.57884f, -1.003647f, -34.82715f) );
		player.recordingMovementList.Add( new Vector3(-12.56631f, -1.003647f, -34.83986f) );
		player.recordingMovementList.Add( new Vector3(-12.55457f, -1.003647f, -34.85179f) );
		player.recordingMovementList.Add( new Vector3(-12.54314f, -1.003647f, -34.86345f) );
		player.recordingMovementList.Add( new Vector3(-12.52839f, -1.003647f, -34.87853f) );
		player.recordingMovementList.Add( new Vector3(-12.51327f, -1.003647f, -34.89405f) );
		player.recordingMovementList.Add( new Vector3(-12.50108f, -1.003647f, -34.90663f) );
		player.recordingMovementList.Add( new Vector3(-12.48921f, -1.003647f, -34.9189f) );
		player.recordingMovementList.Add( new Vector3(-12.4739f, -1.003647f, -34.9348f) );
		player.recordingMovementList.Add( new Vector3(-12.46225f, -1.003647f, -34.94693f) );
		player.recordingMovementList.Add( new Vector3(-12.45112f, -1.003647f, -34.95856f) );
		// This is the second-to-last entry, at index 240. Up to here the spacing stays near 0.012
		// per step in both x and z.
		player.recordingMovementList.Add( new Vector3(-12.43939f, -1.003647f, -34.97086f) );
		// The last entry, index 241. It is about ten times farther from its predecessor than the
		// previous step was (x +0.12213, z -0.12842), and its y, -1.009111, is the lowest value in
		// the list.
		player.recordingMovementList.Add( new Vector3(-12.31726f, -1.009111f, -35.09928f) );
	}

    // Update is called once per frame
    void Update ()
    {
        
    }
}

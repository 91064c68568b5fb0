using UnityEngine;

namespace Spine.Unity {
    /// <summary>
    /// Handler signature for the bone update events; it receives the animated component.
    /// </summary>
    public delegate void UpdateBonesDelegate (ISkeletonAnimation animated);

    /// <summary>
    /// A Spine skeleton that has Unity components assuming the role of Model, View (Mesh Generator), and Controller. </summary>
    /// Skeleton itself is intended as the Model. SkeletonRenderer is the View and Controller, but is limited to the Unity Renderer types. ISkeletonAnimation-implementing components provide a separate MeshGenerator that has methods for generating preallocated Mesh buffers (Mesh objects. preferably dynamically positioned and skinned), so it is not limited to any renderer type.
    public interface ISkeletonAnimation {

        /// <summary>
        /// Raised after animation is applied and before world transforms, for edits to local bone
        /// values.
        /// </summary>
        event UpdateBonesDelegate UpdateLocal;

        /// <summary>
        /// Raised after world transforms are computed; edits here need another world update to
        /// show.
        /// </summary>
        event UpdateBonesDelegate UpdateWorld;

        /// <summary>
        /// Raised last, after all bone updates for the frame.
        /// </summary>
        event UpdateBonesDelegate UpdateComplete;

        /// <summary>
        /// <para>Occurs after the Skeleton's Animation and triggers methods subscribed to SpineAnimation.Update. Use for code that manipulates the skeleton.</para>
        /// </summary>
        /// <example>
        /// <para>Code that manipulates the skeleton should use LateUpdate instead of Update. <code>
        /// void Start() {
        ///		var skeletonAnimation = GetComponent&lt;SkeletonAnimation&gt;();
        ///		//In C#, you can do this by using += In UnityScript (Unity's javascript) and Boo, you need to use the add function:
        ///		skeletonAnimation.state.add(StateUpdate); 
        /// }
        /// void StateUpdate(SkeletonAnimation skeletonAnimation){
        ///		//Code that manipulates the skeleton here.
        /// }
        /// </code>
        /// </para>
        /// </example>
        void LateUpdate();

        /// <summary>
        /// The live Skeleton instance posed by this component.
        /// </summary>
        Skeleton Skeleton { get; }
    }
}

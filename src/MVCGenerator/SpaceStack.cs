/*
 * Counts indentation levels and renders the current level as spaces.
 */
using System;

namespace MVCGenerator
{
    public class SpaceStack
    {
        private const Int32 NumberOfSpacesPerLevel = 4;
        private Int32 StackSize;

        public SpaceStack(Int32 InitialSize = 0)
        {
            StackSize = InitialSize;
        }

        override public String ToString()
        {
            // Each level is four spaces, so a depth of 3 gives 12 spaces and a depth of 0 gives an
            // empty string.
            Int32 Numberofspaces = (StackSize * NumberOfSpacesPerLevel);

            return "".PadRight(Numberofspaces, ' ');
        }

        public void Add()
        {
            StackSize++;
        }

        public void Remove()
        {
            // Extra Remove calls at zero do nothing, so the depth never goes negative.
            if (StackSize > 0)
            {
                StackSize--;
            }
        }
    }
}

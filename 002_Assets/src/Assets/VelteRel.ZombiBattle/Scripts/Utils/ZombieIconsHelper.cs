/*
 * Maps a character type to the sprite name of its icon, returning either the colour variant or the
 * black-and-white variant depending on whether the icon is active.
 */
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel;

namespace Assets.VelteRel.ZombiBattle.Scripts.Utils
{
    /// <summary>
    /// Holds only the static lookup below; all of its regions are empty.
    /// </summary>
    internal class ZombieIconsHelper
    {
        #region Constants
        #endregion // Constants

        #region Constant Variable References
        #endregion // Constant Variable References

        #region Variables
        #endregion // Variables

        #region Variable References
        #endregion // Variable References

        #region Properties
        #endregion // Properties

        #region Callbacks
        #endregion // Callbacks

        #region Methods

        /// <summary>
        /// A pure lookup with no state; it is static even though the class is not, so it is called
        /// on the type.
        /// </summary>
        public static string GetSpriteNameForCharacterIcon(CharacterType characterType, bool isActiveIcon)
        {
            // Every case, default included, assigns both names, which the compiler's
            // definite-assignment check requires before the return below.
            string normalIcon, blackWhiteIcon;

            switch (characterType)
            {
                // The first five types use short numeric strings as sprite names; the later ones
                // use descriptive names.
                case CharacterType.ZombieBoyTall:
                    normalIcon = "5";
                    blackWhiteIcon = "6";
                    break;
                case CharacterType.ZombieBoyFat:
                    normalIcon = "7";
                    blackWhiteIcon = "8";
                    break;
                case CharacterType.ZombieGirlTall:
                    normalIcon = "2";
                    blackWhiteIcon = "1";
                    break;
                case CharacterType.ZombieGirlFat:
                    normalIcon = "3";
                    blackWhiteIcon = "4";
                    break;
                case CharacterType.Scarecrow:
                    normalIcon = "9";
                    blackWhiteIcon = "10";
                    break;
                case CharacterType.ZombieClown:
                    normalIcon = "Clown_Icon";
                    blackWhiteIcon = "Clown_Icon_bw";
                    break;
                case CharacterType.ZombieMummy:
                    normalIcon = "Mummy_Icon";
                    blackWhiteIcon = "Mummy_Icon_bw";
                    break;
                case CharacterType.ZombieFaraon:
                    normalIcon = "Faraon_Icon";
                    blackWhiteIcon = "Faraon_Icon_BW";
                    break;
                case CharacterType.ZombieFrankystain:
                    normalIcon = "Frank_Icon";
                    blackWhiteIcon = "Frank_Icon_BW";
                    break;
                case CharacterType.ZombieNewClown:
                    normalIcon = "Mim_Icon";
                    blackWhiteIcon = "Mim_Icon_BW";
                    break;
                case CharacterType.ZombieDoctor:
                    normalIcon = "Doc_Icon";
                    blackWhiteIcon = "Doc_Icon_BW";
                    break;
                // Any type not listed, such as a newly added enum member, yields "0" for both
                // variants rather than null or an exception.
                default:
                    normalIcon = "0";
                    blackWhiteIcon = "0";
                    break;
            }

            // Example: ZombieMummy with isActiveIcon true returns "Mummy_Icon", and with false
            // returns "Mummy_Icon_bw".
            return isActiveIcon ? normalIcon : blackWhiteIcon;
        }

        #endregion // Methods
    }
}

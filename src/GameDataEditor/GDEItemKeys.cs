/*
 * Holds the text keys of a game data set as public static string fields, one per key, grouped by
 * the prefix before the first underscore in each field name: LevelData, Car, Item, UserData and
 * SceneData. In every field the value is the field name with that prefix and its underscore
 * removed, so Item_car1_Paint1 holds "car1_Paint1". The keys follow repeated patterns: numbered
 * levels and scenes, numbered cars and helicopters, and part keys that begin with their vehicle's
 * own key. Nothing in this class reads or checks the keys; it only supplies the text, so all code
 * that reads a field gets the same value.
 */
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Every member is static, so keys are read through the type name. The fields are neither const
    /// nor readonly, so any code can assign a new string to one at run time, and every later reader
    /// in the same process then sees the new text.
    /// </summary>
    public class GDEItemKeys
    {
		/// <summary>
		/// The public constructor takes no arguments and sets nothing. An instance has no fields of
		/// its own, so no instance is needed to read a key.
		/// </summary>
		public GDEItemKeys() {}
		/// <summary>
		/// The level keys run from "level1" to "level40", each the word level followed by its
		/// number with no leading zeros; for example, level 7 gives "level7" in LevelData_level7.
		/// </summary>
		public static string LevelData_level1 = "level1";
		public static string LevelData_level2 = "level2";
		public static string LevelData_level3 = "level3";
		public static string LevelData_level4 = "level4";
		public static string LevelData_level5 = "level5";
		public static string LevelData_level6 = "level6";
		public static string LevelData_level7 = "level7";
		public static string LevelData_level8 = "level8";
		public static string LevelData_level9 = "level9";
		/// <summary>
		/// From here the numbers have two digits, so ordinal sorting of these strings does not give
		/// numeric order: "level10" comes before "level2" because the character '1' is below '2'.
		/// </summary>
		public static string LevelData_level10 = "level10";
		public static string LevelData_level11 = "level11";
		public static string LevelData_level12 = "level12";
		public static string LevelData_level13 = "level13";
		public static string LevelData_level14 = "level14";
		public static string LevelData_level15 = "level15";
		public static string LevelData_level16 = "level16";
		public static string LevelData_level17 = "level17";
		public static string LevelData_level18 = "level18";
		public static string LevelData_level19 = "level19";
		public static string LevelData_level20 = "level20";
		public static string LevelData_level21 = "level21";
		public static string LevelData_level22 = "level22";
		public static string LevelData_level23 = "level23";
		public static string LevelData_level24 = "level24";
		public static string LevelData_level25 = "level25";
		public static string LevelData_level26 = "level26";
		public static string LevelData_level27 = "level27";
		public static string LevelData_level28 = "level28";
		public static string LevelData_level29 = "level29";
		public static string LevelData_level30 = "level30";
		public static string LevelData_level31 = "level31";
		public static string LevelData_level32 = "level32";
		public static string LevelData_level33 = "level33";
		public static string LevelData_level34 = "level34";
		public static string LevelData_level35 = "level35";
		public static string LevelData_level36 = "level36";
		public static string LevelData_level37 = "level37";
		public static string LevelData_level38 = "level38";
		public static string LevelData_level39 = "level39";
		/// <summary>
		/// LevelData_level40 is the last level key, so the group holds 40 entries numbered 1 to 40
		/// with no gaps.
		/// </summary>
		public static string LevelData_level40 = "level40";
		/// <summary>
		/// The Car group holds eight car keys, "car1" to "car8", followed by eight helicopter keys
		/// under the same Car prefix, 16 in all.
		/// </summary>
		public static string Car_car1 = "car1";
		public static string Car_car2 = "car2";
		public static string Car_car3 = "car3";
		public static string Car_car4 = "car4";
		public static string Car_car5 = "car5";
		public static string Car_car6 = "car6";
		public static string Car_car7 = "car7";
		public static string Car_car8 = "car8";
		/// <summary>
		/// Helicopter keys share the Car prefix with the cars, so a field name starting with Car_
		/// does not tell a car from a helicopter; only the string value does, by starting with
		/// "car" or "helicopter".
		/// </summary>
		public static string Car_helicopter1 = "helicopter1";
		public static string Car_helicopter2 = "helicopter2";
		public static string Car_helicopter3 = "helicopter3";
		public static string Car_helicopter4 = "helicopter4";
		public static string Car_helicopter5 = "helicopter5";
		public static string Car_helicopter6 = "helicopter6";
		public static string Car_helicopter7 = "helicopter7";
		public static string Car_helicopter8 = "helicopter8";
		/// <summary>
		/// Item keys join a key from the Car group, an underscore, a part name and an index; for
		/// example, "car1" with part Paint and index 1 gives "car1_Paint1". Each car has five
		/// Paint, five Borad and five Wheel items, listed in that order, which makes 15 items per
		/// car.
		/// </summary>
		public static string Item_car1_Paint1 = "car1_Paint1";
		public static string Item_car1_Paint2 = "car1_Paint2";
		public static string Item_car1_Paint3 = "car1_Paint3";
		public static string Item_car1_Paint4 = "car1_Paint4";
		public static string Item_car1_Paint5 = "car1_Paint5";
		/// <summary>
		/// The second part group uses the name Borad in both the field name and the value, indexed
		/// 1 to 5 like the paints.
		/// </summary>
		public static string Item_car1_Borad1 = "car1_Borad1";
		public static string Item_car1_Borad2 = "car1_Borad2";
		public static string Item_car1_Borad3 = "car1_Borad3";
		public static string Item_car1_Borad4 = "car1_Borad4";
		public static string Item_car1_Borad5 = "car1_Borad5";
		/// <summary>
		/// Wheel items close each car's block. With indexes 1 to 5 the last key for car1 is
		/// "car1_Wheel5", and the next block starts again at Paint1 for car2.
		/// </summary>
		public static string Item_car1_Wheel1 = "car1_Wheel1";
		public static string Item_car1_Wheel2 = "car1_Wheel2";
		public static string Item_car1_Wheel3 = "car1_Wheel3";
		public static string Item_car1_Wheel4 = "car1_Wheel4";
		public static string Item_car1_Wheel5 = "car1_Wheel5";
		/// <summary>
		/// Each following car repeats car1's 15-key block with only the vehicle key changed; for
		/// instance, car2 with Wheel and index 3 gives "car2_Wheel3" in Item_car2_Wheel3.
		/// </summary>
		public static string Item_car2_Paint1 = "car2_Paint1";
		public static string Item_car2_Paint2 = "car2_Paint2";
		public static string Item_car2_Paint3 = "car2_Paint3";
		public static string Item_car2_Paint4 = "car2_Paint4";
		public static string Item_car2_Paint5 = "car2_Paint5";
		public static string Item_car2_Borad1 = "car2_Borad1";
		public static string Item_car2_Borad2 = "car2_Borad2";
		public static string Item_car2_Borad3 = "car2_Borad3";
		public static string Item_car2_Borad4 = "car2_Borad4";
		public static string Item_car2_Borad5 = "car2_Borad5";
		public static string Item_car2_Wheel1 = "car2_Wheel1";
		public static string Item_car2_Wheel2 = "car2_Wheel2";
		public static string Item_car2_Wheel3 = "car2_Wheel3";
		public static string Item_car2_Wheel4 = "car2_Wheel4";
		public static string Item_car2_Wheel5 = "car2_Wheel5";
		public static string Item_car3_Paint1 = "car3_Paint1";
		public static string Item_car3_Paint2 = "car3_Paint2";
		public static string Item_car3_Paint3 = "car3_Paint3";
		public static string Item_car3_Paint4 = "car3_Paint4";
		public static string Item_car3_Paint5 = "car3_Paint5";
		public static string Item_car3_Borad1 = "car3_Borad1";
		public static string Item_car3_Borad2 = "car3_Borad2";
		public static string Item_car3_Borad3 = "car3_Borad3";
		public static string Item_car3_Borad4 = "car3_Borad4";
		public static string Item_car3_Borad5 = "car3_Borad5";
		public static string Item_car3_Wheel1 = "car3_Wheel1";
		public static string Item_car3_Wheel2 = "car3_Wheel2";
		public static string Item_car3_Wheel3 = "car3_Wheel3";
		public static string Item_car3_Wheel4 = "car3_Wheel4";
		public static string Item_car3_Wheel5 = "car3_Wheel5";
		public static string Item_car4_Paint1 = "car4_Paint1";
		public static string Item_car4_Paint2 = "car4_Paint2";
		public static string Item_car4_Paint3 = "car4_Paint3";
		public static string Item_car4_Paint4 = "car4_Paint4";
		public static string Item_car4_Paint5 = "car4_Paint5";
		public static string Item_car4_Borad1 = "car4_Borad1";
		public static string Item_car4_Borad2 = "car4_Borad2";
		public static string Item_car4_Borad3 = "car4_Borad3";
		public static string Item_car4_Borad4 = "car4_Borad4";
		public static string Item_car4_Borad5 = "car4_Borad5";
		public static string Item_car4_Wheel1 = "car4_Wheel1";
		public static string Item_car4_Wheel2 = "car4_Wheel2";
		public static string Item_car4_Wheel3 = "car4_Wheel3";
		public static string Item_car4_Wheel4 = "car4_Wheel4";
		public static string Item_car4_Wheel5 = "car4_Wheel5";
		public static string Item_car5_Paint1 = "car5_Paint1";
		public static string Item_car5_Paint2 = "car5_Paint2";
		public static string Item_car5_Paint3 = "car5_Paint3";
		public static string Item_car5_Paint4 = "car5_Paint4";
		public static string Item_car5_Paint5 = "car5_Paint5";
		public static string Item_car5_Borad1 = "car5_Borad1";
		public static string Item_car5_Borad2 = "car5_Borad2";
		public static string Item_car5_Borad3 = "car5_Borad3";
		public static string Item_car5_Borad4 = "car5_Borad4";
		public static string Item_car5_Borad5 = "car5_Borad5";
		public static string Item_car5_Wheel1 = "car5_Wheel1";
		public static string Item_car5_Wheel2 = "car5_Wheel2";
		public static string Item_car5_Wheel3 = "car5_Wheel3";
		public static string Item_car5_Wheel4 = "car5_Wheel4";
		public static string Item_car5_Wheel5 = "car5_Wheel5";
		public static string Item_car6_Paint1 = "car6_Paint1";
		public static string Item_car6_Paint2 = "car6_Paint2";
		public static string Item_car6_Paint3 = "car6_Paint3";
		public static string Item_car6_Paint4 = "car6_Paint4";
		public static string Item_car6_Paint5 = "car6_Paint5";
		public static string Item_car6_Borad1 = "car6_Borad1";
		public static string Item_car6_Borad2 = "car6_Borad2";
		public static string Item_car6_Borad3 = "car6_Borad3";
		public static string Item_car6_Borad4 = "car6_Borad4";
		public static string Item_car6_Borad5 = "car6_Borad5";
		public static string Item_car6_Wheel1 = "car6_Wheel1";
		public static string Item_car6_Wheel2 = "car6_Wheel2";
		public static string Item_car6_Wheel3 = "car6_Wheel3";
		public static string Item_car6_Wheel4 = "car6_Wheel4";
		public static string Item_car6_Wheel5 = "car6_Wheel5";
		public static string Item_car7_Paint1 = "car7_Paint1";
		public static string Item_car7_Paint2 = "car7_Paint2";
		public static string Item_car7_Paint3 = "car7_Paint3";
		public static string Item_car7_Paint4 = "car7_Paint4";
		public static string Item_car7_Paint5 = "car7_Paint5";
		public static string Item_car7_Borad1 = "car7_Borad1";
		public static string Item_car7_Borad2 = "car7_Borad2";
		public static string Item_car7_Borad3 = "car7_Borad3";
		public static string Item_car7_Borad4 = "car7_Borad4";
		public static string Item_car7_Borad5 = "car7_Borad5";
		public static string Item_car7_Wheel1 = "car7_Wheel1";
		public static string Item_car7_Wheel2 = "car7_Wheel2";
		public static string Item_car7_Wheel3 = "car7_Wheel3";
		public static string Item_car7_Wheel4 = "car7_Wheel4";
		public static string Item_car7_Wheel5 = "car7_Wheel5";
		public static string Item_car8_Paint1 = "car8_Paint1";
		public static string Item_car8_Paint2 = "car8_Paint2";
		public static string Item_car8_Paint3 = "car8_Paint3";
		public static string Item_car8_Paint4 = "car8_Paint4";
		public static string Item_car8_Paint5 = "car8_Paint5";
		public static string Item_car8_Borad1 = "car8_Borad1";
		public static string Item_car8_Borad2 = "car8_Borad2";
		public static string Item_car8_Borad3 = "car8_Borad3";
		public static string Item_car8_Borad4 = "car8_Borad4";
		public static string Item_car8_Borad5 = "car8_Borad5";
		public static string Item_car8_Wheel1 = "car8_Wheel1";
		public static string Item_car8_Wheel2 = "car8_Wheel2";
		public static string Item_car8_Wheel3 = "car8_Wheel3";
		public static string Item_car8_Wheel4 = "car8_Wheel4";
		/// <summary>
		/// This is the last car item: 8 cars times 15 parts gives 120 car item keys, running from
		/// Item_car1_Paint1 to here.
		/// </summary>
		public static string Item_car8_Wheel5 = "car8_Wheel5";
		/// <summary>
		/// Helicopters have only Paint items, indexed 1 to 7 instead of 1 to 5, and no Borad or
		/// Wheel items. Each helicopter adds 7 keys, so the eight helicopters add 56; for example,
		/// helicopter5 with Paint7 gives "helicopter5_Paint7".
		/// </summary>
		public static string Item_helicopter1_Paint1 = "helicopter1_Paint1";
		public static string Item_helicopter1_Paint2 = "helicopter1_Paint2";
		public static string Item_helicopter1_Paint3 = "helicopter1_Paint3";
		public static string Item_helicopter1_Paint4 = "helicopter1_Paint4";
		public static string Item_helicopter1_Paint5 = "helicopter1_Paint5";
		public static string Item_helicopter1_Paint6 = "helicopter1_Paint6";
		public static string Item_helicopter1_Paint7 = "helicopter1_Paint7";
		public static string Item_helicopter2_Paint1 = "helicopter2_Paint1";
		public static string Item_helicopter2_Paint2 = "helicopter2_Paint2";
		public static string Item_helicopter2_Paint3 = "helicopter2_Paint3";
		public static string Item_helicopter2_Paint4 = "helicopter2_Paint4";
		public static string Item_helicopter2_Paint5 = "helicopter2_Paint5";
		public static string Item_helicopter2_Paint6 = "helicopter2_Paint6";
		public static string Item_helicopter2_Paint7 = "helicopter2_Paint7";
		public static string Item_helicopter3_Paint1 = "helicopter3_Paint1";
		public static string Item_helicopter3_Paint2 = "helicopter3_Paint2";
		public static string Item_helicopter3_Paint3 = "helicopter3_Paint3";
		public static string Item_helicopter3_Paint4 = "helicopter3_Paint4";
		public static string Item_helicopter3_Paint5 = "helicopter3_Paint5";
		public static string Item_helicopter3_Paint6 = "helicopter3_Paint6";
		public static string Item_helicopter3_Paint7 = "helicopter3_Paint7";
		public static string Item_helicopter4_Paint1 = "helicopter4_Paint1";
		public static string Item_helicopter4_Paint2 = "helicopter4_Paint2";
		public static string Item_helicopter4_Paint3 = "helicopter4_Paint3";
		public static string Item_helicopter4_Paint4 = "helicopter4_Paint4";
		public static string Item_helicopter4_Paint5 = "helicopter4_Paint5";
		public static string Item_helicopter4_Paint6 = "helicopter4_Paint6";
		public static string Item_helicopter4_Paint7 = "helicopter4_Paint7";
		public static string Item_helicopter5_Paint1 = "helicopter5_Paint1";
		public static string Item_helicopter5_Paint2 = "helicopter5_Paint2";
		public static string Item_helicopter5_Paint3 = "helicopter5_Paint3";
		public static string Item_helicopter5_Paint4 = "helicopter5_Paint4";
		public static string Item_helicopter5_Paint5 = "helicopter5_Paint5";
		public static string Item_helicopter5_Paint6 = "helicopter5_Paint6";
		public static string Item_helicopter5_Paint7 = "helicopter5_Paint7";
		public static string Item_helicopter6_Paint1 = "helicopter6_Paint1";
		public static string Item_helicopter6_Paint2 = "helicopter6_Paint2";
		public static string Item_helicopter6_Paint3 = "helicopter6_Paint3";
		public static string Item_helicopter6_Paint4 = "helicopter6_Paint4";
		public static string Item_helicopter6_Paint5 = "helicopter6_Paint5";
		public static string Item_helicopter6_Paint6 = "helicopter6_Paint6";
		public static string Item_helicopter6_Paint7 = "helicopter6_Paint7";
		public static string Item_helicopter7_Paint1 = "helicopter7_Paint1";
		public static string Item_helicopter7_Paint2 = "helicopter7_Paint2";
		public static string Item_helicopter7_Paint3 = "helicopter7_Paint3";
		public static string Item_helicopter7_Paint4 = "helicopter7_Paint4";
		public static string Item_helicopter7_Paint5 = "helicopter7_Paint5";
		public static string Item_helicopter7_Paint6 = "helicopter7_Paint6";
		public static string Item_helicopter7_Paint7 = "helicopter7_Paint7";
		public static string Item_helicopter8_Paint1 = "helicopter8_Paint1";
		public static string Item_helicopter8_Paint2 = "helicopter8_Paint2";
		public static string Item_helicopter8_Paint3 = "helicopter8_Paint3";
		public static string Item_helicopter8_Paint4 = "helicopter8_Paint4";
		public static string Item_helicopter8_Paint5 = "helicopter8_Paint5";
		public static string Item_helicopter8_Paint6 = "helicopter8_Paint6";
		/// <summary>
		/// This is the last item key, so the Item group holds 120 car items plus 56 helicopter
		/// items, 176 keys in all.
		/// </summary>
		public static string Item_helicopter8_Paint7 = "helicopter8_Paint7";
		/// <summary>
		/// The UserData group has a single key. Its value "UserData" equals the group prefix
		/// itself, unlike the other groups, whose values carry a number.
		/// </summary>
		public static string UserData_UserData = "UserData";
		/// <summary>
		/// Scene keys follow the level pattern, "scene" plus a number with no leading zeros, and
		/// run from 1 to 4.
		/// </summary>
		public static string SceneData_scene1 = "scene1";
		public static string SceneData_scene2 = "scene2";
		public static string SceneData_scene3 = "scene3";
		/// <summary>
		/// SceneData_scene4 is the last field, so the class holds 40 + 16 + 176 + 1 + 4, which is
		/// 237 key fields in all.
		/// </summary>
		public static string SceneData_scene4 = "scene4";

    }
}

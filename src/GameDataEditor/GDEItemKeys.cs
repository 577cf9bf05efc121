/*
 * Holds the string keys that name each record in the game data: forty levels, five cars, the
 * paint, Borad and wheel items of each car, one user record and four scenes. Each member is a
 * static string whose value is the field name with its leading category prefix and underscore
 * removed, so Item_car1_Paint1 holds "car1_Paint1". Callers read these fields rather than writing
 * the literals. A key such as LevelData_level3 can be passed to the GDELevelDataData constructor,
 * which then puts "level3_" in front of every value that record stores.
 */
namespace GameDataEditor
{
	/// <summary>
	/// Every member is static, so the class is used through its type name, and an instance carries
	/// no data of its own.
	/// </summary>
	public class GDEItemKeys
	{
		/// <summary>
		/// The constructor does nothing, and no instance is needed to reach any of the keys.
		/// </summary>
		public GDEItemKeys()
		{
		}
#region Keys (auto-generated)
		/// <summary>
		/// There are forty level keys, level1 to level40, with no gaps, and the number in each
		/// field name always equals the number in its value. The fields are static but neither
		/// readonly nor const, so an assignment anywhere in the program changes the key that every
		/// later reader sees.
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
		public static string LevelData_level40 = "level40";
		/// <summary>
		/// There are five car keys, car1 to car5. Each one also forms the start of that car's item
		/// keys below, which take the form carN_ followed by the item name and number.
		/// </summary>
		public static string Car_car1 = "car1";
		public static string Car_car2 = "car2";
		public static string Car_car3 = "car3";
		public static string Car_car4 = "car4";
		public static string Car_car5 = "car5";
		/// <summary>
		/// Each car has Paint, Borad and Wheel items numbered 1 to 5. The value text, including the
		/// spelling Borad, is the key itself, so editing it changes which record a lookup with this
		/// field names.
		/// </summary>
		public static string Item_car1_Paint1 = "car1_Paint1";
		public static string Item_car1_Paint2 = "car1_Paint2";
		public static string Item_car1_Paint3 = "car1_Paint3";
		public static string Item_car1_Paint4 = "car1_Paint4";
		public static string Item_car1_Paint5 = "car1_Paint5";
		public static string Item_car1_Borad1 = "car1_Borad1";
		public static string Item_car1_Borad2 = "car1_Borad2";
		public static string Item_car1_Borad3 = "car1_Borad3";
		public static string Item_car1_Borad4 = "car1_Borad4";
		public static string Item_car1_Borad5 = "car1_Borad5";
		public static string Item_car1_Wheel1 = "car1_Wheel1";
		public static string Item_car1_Wheel2 = "car1_Wheel2";
		public static string Item_car1_Wheel3 = "car1_Wheel3";
		public static string Item_car1_Wheel4 = "car1_Wheel4";
		public static string Item_car1_Wheel5 = "car1_Wheel5";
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
		/// <summary>
		/// car2 is the only car with a sixth Borad item. That gives it sixteen item keys against
		/// fifteen for each other car, so code that assumes five of each kind per car would not
		/// reach this key.
		/// </summary>
		public static string Item_car2_Borad6 = "car2_Borad6";
		public static string Item_car2_Wheel1 = "car2_Wheel1";
		public static string Item_car2_Wheel2 = "car2_Wheel2";
		public static string Item_car2_Wheel3 = "car2_Wheel3";
		public static string Item_car2_Wheel4 = "car2_Wheel4";
		public static string Item_car2_Wheel5 = "car2_Wheel5";
		public static string Item_car3_Paint1 = "car3_Paint1";
		/// <summary>
		/// For car3 (and car5 below), Paint4 is declared before Paint2. Each initializer is a
		/// literal that depends on no other field, so the declaration order has no effect on any
		/// value.
		/// </summary>
		public static string Item_car3_Paint4 = "car3_Paint4";
		public static string Item_car3_Paint2 = "car3_Paint2";
		public static string Item_car3_Paint3 = "car3_Paint3";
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
		public static string Item_car5_Paint4 = "car5_Paint4";
		public static string Item_car5_Paint2 = "car5_Paint2";
		public static string Item_car5_Paint3 = "car5_Paint3";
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
		/// <summary>
		/// This is the single user record key, and its value is just the suffix, with no car or
		/// number part.
		/// </summary>
		public static string UserData_UserData = "UserData";
		/// <summary>
		/// There are four scene keys, scene1 to scene4, which are strings of the same kind as the
		/// belongscene value kept per level in GDELevelDataData.
		/// </summary>
		public static string SceneData_scene1 = "scene1";
		public static string SceneData_scene2 = "scene2";
		public static string SceneData_scene3 = "scene3";
		public static string SceneData_scene4 = "scene4";
#endregion //Keys (auto-generated)
	}
}

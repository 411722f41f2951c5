/*
 * Attached to login through MetadataType, so these Required and DisplayName attributes validate
 * and label login's user and password fields.
 */
using System.Web;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
namespace onlineShoppingStore.Models
{
    public class LoginMetaData
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Name required")]
        [DisplayName("Name :")]
        public string user { get; set; }

        [Required(ErrorMessage = "Password required")]
        [DisplayName("Password :")]
        public string password { get; set; }
    }
}
